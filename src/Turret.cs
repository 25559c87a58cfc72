/*
 * Runs a timed turret that TurretManager switches on by setting turretActive. While it is active,
 * Update fills cooldownImage as shootTimer climbs toward shootTime. When the timer runs out, the
 * turret turns off, the timer resets and the launcher points straight up. During the active period
 * it fires whenever fireOn is set and Time.time has passed fireTime, with fireRate as the gap
 * between shots.
 */
using UnityEngine;
using UnityEngine.UI;

public class Turret : MonoBehaviour
{
    public enum TurretType
	{
        Normal,
        Electric, 
        Canon
	}

    public TurretType turretType;

    public GameObject turretAmmoPrefab;

    public float fireTime;
    public float fireRate;

    public bool fireOn;

    public bool turretActive;

    public float shootTime;
    public float shootTimer;
    public Image cooldownImage;

    public Transform spawnPoint;
    public Transform turretLauncher;

    public Animator anim;

	// Use this for initialization
	void Start()
    {
        shootTimer = 0;
        cooldownImage.fillAmount = shootTimer / shootTime;
    }

    // Update is called once per frame
    void Update()
    {
        // With shootTime 10 the fill rises from 0 to 1 over about ten seconds; the timer may pass
        // shootTime by one frame before the reset branch catches it.
        if (turretActive && shootTimer <= shootTime)
		{
            shootTimer += Time.deltaTime;
            cooldownImage.fillAmount = shootTimer / shootTime;
		}
        else if (shootTimer >= shootTime)
		{
            turretActive = false;
            cooldownImage.fillAmount = 0;
            shootTimer = 0;
            turretLauncher.up = Vector2.up;
        }

        if (turretActive)
        {
            if (Time.time > fireTime)
            {
				if (shootTimer >= 0)
				{
                    if (fireOn)
                    {
                        TurretFire();

                    }
				}
               
            }
        }
    }

    void TurretFire()
    {
        // Scheduling the next shot from now: with fireRate 0.5 the next shot comes no sooner than
        // half a second later.
        fireTime = fireRate + Time.time;
        // Using the launcher's rotation lets TurretAmmo, which moves along its local up, travel
        // where the launcher aims; an unused projectile is removed after one second.
        GameObject turretAmmo = Instantiate(turretAmmoPrefab, spawnPoint.position, turretLauncher.rotation);

        switch (turretType)
		{
            case TurretType.Normal:
                anim.SetTrigger("Shoot");
                AudioManager._instance.PlaySound("NormalTurret");
                break;
            case TurretType.Electric:
                anim.SetTrigger("Shoot2");
                AudioManager._instance.PlaySound("Spark");
                break;
            case TurretType.Canon:
                anim.SetTrigger("Shoot3");
                AudioManager._instance.PlaySound("Bomb");
                break;
			default:
				break;
		}
       

        Destroy(turretAmmo, 1);
    }
}
