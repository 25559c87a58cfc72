/*
 * A dog zombie walks down the screen in bursts: a repeating timer briefly multiplies its speed
 * tenfold, food slows it, and an electric hit kills it for score. Start picks its sounds and
 * schedules the timers, Update moves it each frame, and the trigger handler ends its run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using UnityEngine.Audio;

public class Dog : MonoBehaviour
{
    public BoxCollider2D zomBieCollider;
    public float moveSpeed;
    public float speed;
    public float speedSurge;
    public Animator animator;
    public bool smashed;
    public int scoresGiveOnKill;
    public bool foodAvailable;
    public string zombieSmashSound;
    
    // Item to drop
    public GameObject dropItemBrain;
    public GameObject dropItemTime;
    public GameObject dropItemLife;
    public GameObject dropItemTurret;

    public AudioMixer audioMixer;
    AudioSource[] audioSources = new AudioSource[10];

    private void Awake()
    {
        for (int i = 0; i < audioSources.Length; i++)
        {
            audioSources[i] = gameObject.AddComponent<AudioSource>();
            // audioMixer must be set on the prefab, since Awake reads it.
            audioSources[i].outputAudioMixerGroup = audioMixer.FindMatchingGroups("Sfx")[0];
            audioSources[i].playOnAwake = false;
        }
    }

    public void PlaySound(string name)
    {
        // Effects come from AudioManager's list and play on the first idle one of this dog's ten
        // sources at volume 0.1; when all are busy the sound is dropped.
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
        // Overwrites whatever collider was set in the Inspector with the one on this object.
        zomBieCollider = gameObject.GetComponent<BoxCollider2D>();
        speedSurge = 1;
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

        // Both Range values are rolled once here: the first surge comes 2.5 to 3 seconds in, then
        // repeats at that fixed 3 to 5 second gap for as long as the object exists.
        InvokeRepeating("SpeedSurgeOn", Random.Range(2.5f, 3f), Random.Range(3f, 5f));
    }

    void Update()
    {
        if (!smashed)
        {
            // Example: speed 1 with speedSurge 10 moves 10 units per second, so a 0.1 second surge
            // covers about one unit, a sudden lunge.
            transform.Translate(-Vector3.up * speed * speedSurge * Time.deltaTime);
        }

        // Checked every frame, so speed follows foodAvailable at once; food gives a third of
        // moveSpeed.
        if(foodAvailable == true)
        {
            speed = moveSpeed/3;
            animator.SetFloat("Speed", 0.5f);
        }
        else if(foodAvailable == false)
        {
            speed = moveSpeed;
            animator.SetFloat("Speed", 1f);
        }
    }

    public void SpeedSurgeOn()
    {
        speedSurge = 10f;
        PlaySound("Dog");
        StartCoroutine(SpeedSurgeOff());
    }

    private IEnumerator SpeedSurgeOff()
    {
        // After 0.1 seconds the multiplier returns to 1; a surge that fires once the dog is
        // smashed shows nothing, because movement is skipped.
        yield return new WaitForSeconds(0.1f);
        speedSurge = 1f;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Thunder")
        {
            // Disabling the collider first stops a second Thunder contact from scoring the same
            // dog again during the one-second destroy delay.
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            PlaySound("Spark");
            smashed = true;
            animator.SetTrigger("Electrecuted");
            GameManager._instance.scores = GameManager._instance.scores + scoresGiveOnKill;
            TouchManager._instance.scoreText.text = "Score: " + GameManager._instance.scores.ToString();
            Destroy(gameObject, 1f);
        }
    }

    public void ZombieStartSound()
    {
        PlaySound("Dog");
    }

    public void SpawnDropItem()
    {
        // Drop chance: only 96 to 99 out of 0 to 99 pass, 4 in 100; the second roll picks the
        // mode's item for 51 to 99, otherwise a brain.
        int dropRate = Random.Range(0, 100);
        if (dropRate > 95)
        {
            if (LevelManager.gameMode == LevelManager.GameModes.KidsMode)
            {
                int storeTimeOrScore = Random.Range(0, 100);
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
