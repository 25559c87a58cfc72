using UnityEngine;

/// <summary>
/// A pickup that grants one turret charge of a randomly chosen type when clicked.
/// </summary>
public class TurretCollectible : MonoBehaviour
{
    public enum TCollectibleType
    {
        Normal,
        Electric,
        Canon
    }

    public TCollectibleType collectibleType;

    /// <summary>
    /// Not read by this class; the actual type comes from collectibleType.
    /// </summary>
    public int type;

    public Animator  anim;

	// Start is called before the first frame update
	void Start()
    {
		// The integer Range excludes the upper bound, so this yields 0, 1 or 2 with equal odds and
		// overwrites any type set in the inspector.
		switch (UnityEngine.Random.Range(0, 3))
		{
            case 0:
                collectibleType = TCollectibleType.Normal;
                break;
            case 1:
                collectibleType = TCollectibleType.Electric;
                break;
            case 2:
                collectibleType = TCollectibleType.Canon;
                break;
		}
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Needs a collider on this object for Unity to call OnMouseDown.
    /// </summary>
    public void OnMouseDown()
	{
        // The collider goes off first, so a second click during the 0.5 s before removal collects
        // nothing.
        gameObject.GetComponent<Collider2D>().enabled = false;
        anim.SetTrigger("Pick");

        switch (collectibleType)
        {
            case TCollectibleType.Normal:
                TurretManager._instance.normalTurretAmt += 1;
                TurretManager._instance.normalTurretAmtTxt.text = TurretManager._instance.normalTurretAmt.ToString();
                break;
            case TCollectibleType.Electric:
                TurretManager._instance.electricTurretAmt += 1;
                TurretManager._instance.electricTurretAmtTxt.text = TurretManager._instance.electricTurretAmt.ToString();
                break;
            case TCollectibleType.Canon:
                TurretManager._instance.canonTurretAmt += 1;
                TurretManager._instance.canonTurretAmtTxt.text = TurretManager._instance.canonTurretAmt.ToString();
                break;
            default:
                break;
        }
        // The half-second delay lets the Pick animation play.
        Destroy(this.gameObject, 0.5f);
    }

   
}
