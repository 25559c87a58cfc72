/*
 * A falling pickup grants score or a life when tapped, then plays its clear animation and sound
 * before removal; one that falls below y -5.5 is removed untapped.
 */
using UnityEngine;


public class DropItem : MonoBehaviour
{
    public enum DropItemType { Scores, Life }
    public DropItemType itemType;


    public int scoresGiven;
    public float timeGiven;
    public int brainsGiven;
    public float moveSpeed;
    public AudioSource audiSource;

    public Animator dropItemAnim;


    void Start()
    {
        dropItemAnim = GetComponent<Animator>();
    }

    void Update()
    {
        transform.Translate(-Vector3.up * moveSpeed * Time.deltaTime);
        if (transform.position.y < -5.5f)
        {
            Destroy(gameObject);
        }
    }

    public void ClearDropItem()
    {
    }

    public void OnMouseDown()
    {
        // Turning off the collider first means further taps during the half-second removal delay
        // cannot collect it again.
        gameObject.GetComponent<Collider2D>().enabled = false;
        if (itemType == DropItemType.Scores)
        {
            GameManager._instance.scores = GameManager._instance.scores + scoresGiven;
            TouchManager._instance.scoreText.text = "Score: " + GameManager._instance.scores.ToString();
        }
        else if (itemType == DropItemType.Life && GameManager._instance.lives < 3)
        {
            // Lives cap at 3; a Life item tapped at 3 lives grants nothing but still plays its
            // sound and animation.
            GameManager._instance.lives = GameManager._instance.lives + 1;
            GameManager._instance.livesText.text = GameManager._instance.lives.ToString();
        }

        audiSource.Play();
        dropItemAnim.SetTrigger("ClearItem");
        Destroy(gameObject, 0.5f);

    }
}
