/*
 * A turret projectile that moves along its local up at speed units per second. On trigger contact
 * with an Enemy or a Dog it plays the smash sound and fires Death or Electrecuted according to
 * ammoType, then removes the target after a second. A BigZombie is only marked smashed. Each case
 * refreshes TouchManager's score label from GameManager's score without adding to it. Every
 * trigger contact, whatever the tag, removes the projectile.
 */
using UnityEngine;

public class TurretAmmo : MonoBehaviour
{
    public enum TurretAmmoType
    {
        Normal,
        Electric
    }
    public TurretAmmoType ammoType;
    public float speed;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Translate works in local space by default, so the direction comes from the rotation
        // Turret gave the projectile when it spawned.
        transform.Translate(Vector3.up * speed * Time.deltaTime);


    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Enemy")
        {

            // Disabling the target's box collider stops later shots and taps from hitting it again
            // during its one-second removal delay.
            collision.GetComponent<BoxCollider2D>().enabled = false;
            collision.GetComponent<Enemy>().PlaySound(collision.GetComponent<Enemy>().antSmashSound);
            switch (ammoType)
            {
                case TurretAmmoType.Normal:
                    collision.GetComponent<Enemy>().animator.SetTrigger("Death");
                    break;
                case TurretAmmoType.Electric:
                    collision.GetComponent<Enemy>().animator.SetTrigger("Electrecuted");
                    break;
            }
           
            collision.GetComponent<Enemy>().smashed = true;
            Destroy(collision.gameObject, 1f);
            TouchManager._instance.scoreText.text = "Score: " + GameManager._instance.scores.ToString();
            
        }
        else if (collision.tag == "Dog")
        {
            collision.GetComponent<BoxCollider2D>().enabled = false;
            collision.GetComponent<Dog>().PlaySound(collision.GetComponent<Dog>().zombieSmashSound);
            switch (ammoType)
            {
                case TurretAmmoType.Normal:
                    collision.GetComponent<Dog>().animator.SetTrigger("Death");
                    break;
                case TurretAmmoType.Electric:
                    collision.GetComponent<Dog>().animator.SetTrigger("Electrecuted");
                    break;
            }
          
            collision.GetComponent<Dog>().smashed = true;
            // Only the Dog branch spawns a drop item here.
            collision.GetComponent<Dog>().SpawnDropItem();
            Destroy(collision.gameObject, 1f);
            TouchManager._instance.scoreText.text = "Score: " + GameManager._instance.scores.ToString();

        }else if (collision.tag == "BigZombie")
		{
            // The collider switched off here belongs to the projectile, not the zombie, which
            // keeps its own collider.
            GetComponent<BoxCollider2D>().enabled = false;
            collision.GetComponent<BigZombie>().PlaySound(collision.GetComponent<BigZombie>().zombieSmashSound);
            collision.GetComponent<BigZombie>().smashed = true;
            TouchManager._instance.scoreText.text = "Score: " + GameManager._instance.scores.ToString();
            Destroy(this.gameObject, 1f);
        }
        // This runs after every branch, so the projectile is also removed on contact with untagged
        // or unrelated triggers.
        Destroy(this.gameObject);
    }
}
