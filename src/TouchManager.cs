/*
 * Turns a click or tap into a hit on a tagged object, but only while GameManager is in the Running
 * state. It raycasts at the world point under the pointer. Enemies react by type. A RoundAnt needs
 * two taps: the first sets it walking and the second kills it. A GiantAnt absorbs taps until
 * noOfSmash reaches noOfSmashToBeKilled. Any other enemy dies at once, drops an item and adds
 * score scaled by the combo multiplier. Tapping the Boy plays its death and moves the game to
 * Failed through a coroutine started at most once. The static instance lets other scripts such as
 * TurretAmmo refresh scoreText.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TouchManager : MonoBehaviour
{
    public static TouchManager _instance = null;

    public static TouchManager Instance
    {
        get
        {
            return _instance;
        }
    }

    public bool boyDeathFailCalledOnce;

	//Our All GameObjects
	//Text
	public Text scoreText;


	//Gameobjects
	public GameObject combo;
    public Text comboAmountTxt;

	// Start is called before the first frame update
	void Awake()
    {
        //If an instance already exists and it isn't this one...
        if (_instance != null && _instance != this)
        {
            //... destroy ourself.
            Destroy(gameObject);


            // Returning keeps a duplicate from overwriting _instance after it has been queued for
            // destruction.
            return;
        }
        //Otherwise our instance is this one.
        _instance = this;
    }

    void Start()
    {
        // The first label comes from LevelManager.scores, while kills later show
        // GameManager._instance.scores.
        scoreText.text = "Score: " + LevelManager.scores.ToString();
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetMouseButtonDown(0) && GameManager._instance.gameState == GameManager.GameState.Running)
        {
            Vector2 rayPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // A zero direction makes the ray test only the point itself, so it returns a collider
            // overlapping the tapped spot.
            RaycastHit2D hit = Physics2D.Raycast(rayPosition, Vector2.zero, Mathf.Infinity);

            if (hit)
            {
				if (hit.collider.tag == "Enemy")
				{
					if (hit.collider.GetComponent<Enemy>().enemyAnt == Enemy.EnemyType.RoundAnt)
					{
                        // First tap on a still RoundAnt only starts its walk; no score is added on
                        // either tap of this type.
                        if (hit.collider.GetComponent<Enemy>().roundAntWalking == false)
						{
                            hit.collider.GetComponent<Enemy>().roundAntWalking = true;
                            hit.collider.GetComponent<Enemy>().animator.SetTrigger("Walk");
						}
						else
						{
							//Disable Collider function here
                            hit.collider.enabled = false;

                            hit.collider.GetComponent<Enemy>().PlaySound(hit.collider.GetComponent<Enemy>().antSmashSound);

							hit.collider.GetComponent<Enemy>().animator.SetTrigger("Death");
							hit.collider.GetComponent<Enemy>().smashed = true;
							Destroy(hit.collider.gameObject, 5f);
						}
					}
                    else if (hit.collider.GetComponent<Enemy>().enemyAnt == Enemy.EnemyType.GiantAnt)
					{
						// If noOfSmash starts at 0 and noOfSmashToBeKilled is 3, taps one to three
						// raise the count to 3 and the fourth tap kills; this branch adds no score
						// and spawns no drop.
						if (hit.collider.GetComponent<Enemy>().noOfSmash >= hit.collider.GetComponent<Enemy>().noOfSmashToBeKilled)
						{
							hit.collider.enabled = false;
							hit.collider.GetComponent<Enemy>().PlaySound(hit.collider.GetComponent<Enemy>().antSmashSound);

							hit.collider.GetComponent<Enemy>().animator.SetTrigger("Death");
							hit.collider.GetComponent<Enemy>().smashed = true;
							Destroy(hit.collider.gameObject, 5f);
						}
						else
						{
							hit.collider.GetComponent<Enemy>().noOfSmash += 1;
						}

					}
					else
                    {
                        // Switching the collider off first means further taps during the 5 s
                        // before removal miss this enemy.
                        hit.collider.enabled = false;



                        hit.collider.GetComponent<Enemy>().PlaySound(hit.collider.GetComponent<Enemy>().antSmashSound);

						hit.collider.GetComponent<Enemy>().animator.SetTrigger("Death");
						hit.collider.GetComponent<Enemy>().smashed = true;
                        hit.collider.GetComponent<Enemy>().SpawnDropItem();
						Destroy(hit.collider.gameObject, 5f);
						// With scoresGiveOnKill 10 and comboMultiplier 2 a kill adds 20.
						GameManager._instance.scores += hit.collider.GetComponent<Enemy>().scoresGiveOnKill * GameManager._instance.comboMultiplier;
                        scoreText.text = "Score: " + GameManager._instance.scores.ToString();
					}

				}
                else if (hit.collider.tag == "Boy")
                {
                    if (GameManager._instance.vibSetting == true)
                    {
                        Handheld.Vibrate();
                    }
					hit.collider.GetComponent<Boy>().animator.SetTrigger("Death");
					hit.collider.GetComponent<Boy>().smashed = true;
                    hit.collider.GetComponent<Boy>().PlaySound("BoyHit");

                    // The flag is set inside the coroutine, so repeated taps on the Boy start only
                    // one failure sequence.
                    if (!boyDeathFailCalledOnce)
                    {
                        StartCoroutine(BoyDeathFailedFunction());              
                    }

                   
                }
				else
				{
					print("Hit Something else");
				}
			}
        }
    }

    IEnumerator BoyDeathFailedFunction()
    {
        boyDeathFailCalledOnce = true;
       
        // A zero-second wait still yields, so the Failed state is set on a later frame rather than
        // inside this Update.
        yield return new WaitForSeconds(0f);

        GameManager._instance.gameState = GameManager.GameState.Failed;
    }
}
