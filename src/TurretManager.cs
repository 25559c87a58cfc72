/*
 * Keeps a stock count for each turret type and shows it in its label. TurretCollectible adds to
 * the counts, and the three start methods spend them. A start spends one charge only when stock is
 * above zero and that turret is not already active, so pressing during an active run costs
 * nothing. A single static instance is kept, so other scripts can reach these counts.
 */
using UnityEngine;
using UnityEngine.UI;

public class TurretManager : MonoBehaviour
{
    public static TurretManager _instance = null;

    public static TurretManager Instance
    {
        get
        {
            return _instance;
        }
    }

    public Turret normalTurret;
    public Turret electricTurret;
    public Turret canonTurret;

    public int normalTurretAmt;
    public int electricTurretAmt;
    public int canonTurretAmt;

    public Text normalTurretAmtTxt;
    public Text electricTurretAmtTxt;
    public Text canonTurretAmtTxt;


    // Use this for initialization
    void Awake()
    {
        //If an instance already exists and it isn't this one...
        if (_instance != null && _instance != this)
        {
            //... destroy ourself.
            Destroy(gameObject);

            // Returning keeps a duplicate from replacing the existing _instance.
            return;
        }
        //Otherwise our instance is this one.
        _instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // Labels start from the counts set on the component, before any collectible is picked up.
        normalTurretAmtTxt.text = normalTurretAmt.ToString();
        electricTurretAmtTxt.text = electricTurretAmt.ToString();
        canonTurretAmtTxt.text = canonTurretAmt.ToString();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void StartNormalTurret()
	{
		// With a stock of 2, one press activates the turret and shows 1; presses while it stays
		// active change nothing until Turret turns itself off.
		if (normalTurretAmt > 0)
		{
			if (normalTurret.turretActive == false)
			{
                normalTurret.turretActive = true;
                normalTurretAmt -= 1;

                normalTurretAmtTxt.text = normalTurretAmt.ToString();
			}
		}

		
		
	}

    public void StartElectricTurret()
    {
		if (electricTurretAmt > 0)
		{
			if (electricTurret.turretActive == false)
			{
                electricTurret.turretActive = true;
                electricTurretAmt -= 1;
                electricTurretAmtTxt.text = electricTurretAmt.ToString();

            }
		}



    }

    public void StartCanonTurret()
    {
		if (canonTurretAmt > 0)
		{
			if (canonTurret.turretActive == false)
			{
                canonTurret.turretActive = true;
                canonTurretAmt -= 1;
                canonTurretAmtTxt.text = canonTurretAmt.ToString();
            }
		}



    }
}
