/*
 * Aims a turret's launcher at a randomly chosen target and switches the turret's fireOn. FindEnemy
 * runs every second after a half-second delay. It gathers objects tagged Enemy, Dog and BigZombie
 * and picks one at random. If none are found it keeps the previous choice, which Unity treats as
 * null once destroyed. Update turns toward that choice only while the turret is active.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TurretRotation : MonoBehaviour
{

    public GameObject[] zombieTransforms;
    public GameObject[] dogTransforms;
    public GameObject[] bigZombieTransforms;
    public GameObject[] allEnemyTransforms;
    public GameObject selectedEnemy;
    public Turret turret;
    public GameObject parentTurret;
    public float speed = 2f;
    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("FindEnemy", 0.5f, 1f);
    }


    // Update is called once per frame
    void Update()
    {
        if (turret.turretActive == true)
        {
            if (selectedEnemy)
            {
                // Targets at or below y = -3 are not tracked, though the turret may still fire at
                // them.
                if (selectedEnemy.transform.position.y > -3)
                {
                    // Scaling by deltaTime only shortens the vector; transform.up takes its
                    // direction, so the launcher points straight at the target.
                    this.transform.up = ((selectedEnemy.transform.position - transform.position) * Time.deltaTime);
                }

            }

            if(selectedEnemy != null)
			{
                // fireOn turns on within 5 units of the turret base; it is cleared only when no
                // target remains, not when a target moves farther away.
                if (Vector2.Distance(selectedEnemy.transform.position, parentTurret.transform.position) < 5)
                {
                    turret.fireOn = true;
                }
            }
            else if(selectedEnemy == null)
			{
                turret.fireOn = false;
            }
           

        }

    }


    IEnumerator ResetTurretPosition()
	{
        yield return new WaitForSeconds(1);
        this.transform.up = parentTurret.transform.up;
    }

    void FindEnemy()
    {
        zombieTransforms = GameObject.FindGameObjectsWithTag("Enemy");
        dogTransforms = GameObject.FindGameObjectsWithTag("Dog");
        bigZombieTransforms = GameObject.FindGameObjectsWithTag("BigZombie");
        allEnemyTransforms = zombieTransforms.Concat(dogTransforms).Concat(bigZombieTransforms).ToArray();

        if (allEnemyTransforms.Length > 0)
        {
            selectedEnemy = allEnemyTransforms[Random.Range(0, allEnemyTransforms.Length)];
        }
      

    }
}
