/*
 * A large zombie walks down the screen and dies only after the player holds a touch on it for
 * timeToKillZombie seconds; letting go resets the countdown. Update runs the countdown, the
 * movement and the food slowdown each frame, the mouse handlers turn holding on and off, and the
 * death step plays a sound, rolls a drop and saves the kill count.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using UnityEngine.Audio;

public class BigZombie : MonoBehaviour
{
    public float moveSpeed;
    public float speed;
    public float specialSpeed;
    AudioSource[] audioSources = new AudioSource[10];
    public Animator animator;
    public bool smashed;
    public int scoresGiveOnKill;
    public bool foodAvailable;
    public string zombieSmashSound;

    public AudioMixer audioMixer;

    // Item to drop
    public GameObject dropItemBrain;
    public GameObject dropItemTime;
    public GameObject dropItemLife;
    public GameObject dropItemTurret;

    public bool isPressed = false;
    public float timeToKillZombie;
    public float timePressed;

    public bool deathCalledOnce = false;

    private void Awake()
    {
        for (int i = 0; i < audioSources.Length; i++)
        {
            audioSources[i] = gameObject.AddComponent<AudioSource>();
            // audioMixer must already be set on the prefab, because it is read here in Awake
            // before any Start runs.
            audioSources[i].outputAudioMixerGroup = audioMixer.FindMatchingGroups("Sfx")[0];
            audioSources[i].playOnAwake = false;
        }
    }

    public void PlaySound(string name)
    {
        // Sound definitions come from the AudioManager singleton, so one must exist before a
        // zombie plays anything; the volume is fixed at 0.1 rather than taken from the Sound
        // entry.
        Sound s = System.Array.Find(AudioManager._instance.sounds, sound => sound.name == name);

        for (int i = 0; i < audioSources.Length; i++)
        {
            if (!audioSources[i].isPlaying)
            {
                audioSources[i].clip = s.clip;
                audioSources[i].volume = 0.1f;
                if (gameObject.activeSelf == true)
                {
                    audioSources[i].Play();
                }
                break;
            }
        }
    }

    void Start()
    {
        timePressed = timeToKillZombie;
        specialSpeed = 1;
        // Integer Range excludes its upper bound and gives 0, 1 or 2, so one of the three smash
        // sounds is always chosen.
        int randomSound = Random.Range(0, 3);
        switch (randomSound)
        {
            case 0:
                zombieSmashSound = "ZombieSmash1";
                break;
            case 1:
                zombieSmashSound = "ZombieSmash2";
                break;
            case 2:
                zombieSmashSound = "ZombieSmash3";
                break;
            default:
                break;
        }
        speed = moveSpeed;

        Invoke("ZombieStartSound", Random.Range(2.5f, 7f));
    }

    void BigZombieDeath()
    {
        TouchManager._instance.combo.gameObject.SetActive(false);
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        PlaySound(zombieSmashSound);
        smashed = true;
        SpawnDropItem();
        TouchManager._instance.scoreText.text = "Score: " + GameManager._instance.scores.ToString();
        AchievementManager._instance.bigZombiesKilled++;
        // Written at once under the key named by BIG_ZOMBIES_KILLED, so the count survives
        // quitting.
        PlayerPrefs.SetInt("BIG_ZOMBIES_KILLED", AchievementManager._instance.bigZombiesKilled);
        AchievementManager._instance.ZombiesKilled();
        // The one-second delay leaves the object on screen after the Death trigger fires.
        Destroy(gameObject, 1f);
    }

    void Update()
    {
        if (!smashed && isPressed == true)
        {
            // Example: with timeToKillZombie at 3, the Expand animation starts after 2 seconds of
            // holding and death comes after 3.
            timePressed -= Time.deltaTime;
            if (timePressed < 1f)
            {
                animator.SetBool("Expand", true);
            }

            if (timePressed <= 0)
            {
                // Setting smashed here stops this block and the movement below from running again,
                // so BigZombieDeath runs once.
                smashed = true;
                animator.SetTrigger("Death");
                if (deathCalledOnce == false)
                {
                    BigZombieDeath();
                }
            }
        }
        if (!smashed)
        {
            // specialSpeed is 0 while the zombie is held, so it stands still under the finger.
            transform.Translate(-Vector3.up * speed * Time.deltaTime * specialSpeed);
        }

        // Re-evaluated every frame, so speed always follows the current foodAvailable value; with
        // moveSpeed 3, food slows it to 1.
        if (foodAvailable == true)
        {
            speed = moveSpeed / 3;
            animator.SetFloat("Speed", 0.5f);
        }
        else if (foodAvailable == false)
        {
            speed = moveSpeed;
            animator.SetFloat("Speed", 1f);
        }
    }

    public void OnMouseDown()
    {
        isPressed = true;
        specialSpeed = 0f;

    }

    public void OnMouseUp()
    {
        isPressed = false;
        // Releasing restarts the full countdown, so separate holds do not add up.
        timePressed = timeToKillZombie;
        animator.SetBool("Expand", false);
        specialSpeed = 1f;
    }

    public void ZombieStartSound()
    {
        PlaySound("ZombieStart");
    }

    public void SpawnDropItem()
    {
        int dropRate = Random.Range(0, 100);
        // Range(0, 100) yields 0 to 99, so only 96 to 99 pass, a 4 in 100 chance of any drop.
        if (dropRate > 95)
        {
            if (LevelManager.gameMode == LevelManager.GameModes.KidsMode)
            {
                int storeTimeOrScore = Random.Range(0, 100);
                // Values 51 to 99 pick the mode's special item, 49 in 100; the other 51 give a
                // brain.
                if (storeTimeOrScore > 50)
                {
                    Instantiate(dropItemTime, transform.position, Quaternion.identity);
                }
                else
                {
                    Instantiate(dropItemBrain, transform.position, Quaternion.identity);
                }
            }
            else if (LevelManager.gameMode == LevelManager.GameModes.Survival)
            {
                int storeLifeOrScore = Random.Range(0, 100);
                if (storeLifeOrScore > 50)
                {
                    Instantiate(dropItemLife, transform.position, Quaternion.identity);
                }
                else
                {
                    Instantiate(dropItemBrain, transform.position, Quaternion.identity);
                }
            }
            else
            {
                // Any mode other than KidsMode and Survival drops the turret item here.
                int storeTurnOrScore = Random.Range(0, 100);
                if (storeTurnOrScore > 50)
                {
                    Instantiate(dropItemTurret, transform.position, Quaternion.identity);
                }
                else
                {
                    Instantiate(dropItemBrain, transform.position, Quaternion.identity);
                }
            }
        }
    }
}
