/*
 * Drives one enemy: it moves down the screen each frame, may tilt for a while, and by type either
 * burrows or jumps between fixed x positions on repeating timers, with its collider off during
 * each phase. A trigger tagged Thunder kills it, adds its score to the GameManager total,
 * refreshes the score text and destroys it a second later. Awake builds a pool of ten AudioSources
 * so sounds can overlap, and PlaySound takes the first idle one. SpawnDropItem and BabySpawn
 * create prefabs at the enemy's position when called from elsewhere.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class Enemy : MonoBehaviour
{
    public enum EnemyType
    {
        Normal,
        Digger,
        Teleporter,
        WomenZombie,
        Baby,
        RoundAnt,
        GiantAnt

    }

    /// <summary>
    /// Chosen in the Inspector and read once in Start: Digger and Teleporter start repeating
    /// invokes, and every other type only moves, tilts and plays sounds.
    /// </summary>
    public EnemyType enemyAnt;
    public BoxCollider2D zomBieCollider;
    public float moveSpeed;
    /// <summary>
    /// Update recomputes this from moveSpeed every frame, so a value written here directly lasts
    /// only one frame.
    /// </summary>
    public float speed;
    public Animator animator;
    /// <summary>
    /// Once true, movement stops and the dig and teleport coroutines leave the collider disabled
    /// when they finish.
    /// </summary>
    public bool smashed;
    public int scoresGiveOnKill;
    public bool foodAvailable;
    public bool roundAntWalking;
    public int noOfSmashToBeKilled;
    public int noOfSmash=0;
    public string antSmashSound;
    public AudioMixer audioMixer;

    //Drop Items
    public GameObject dropItemLife;
    public GameObject dropItem5Bonus;
    public GameObject dropItem10Bonus;
    public GameObject dropItem25Bonus;
    public GameObject dropItem50Bonus;
    public GameObject dropItem100Bonus;
    /// <summary>
    /// These are x coordinates, and SelectTeleportPoint reads only indexes 0 to 2, so the array
    /// needs at least three entries.
    /// </summary>
    public float[] teleportPoints;
    public float selectedTPPoint;

    //Women Zombie Prefab 
    public GameObject babyPrefab;
    /// <summary>
    /// When all ten sources are busy, PlaySound finds no idle one and the sound is dropped.
    /// </summary>
    private AudioSource[] audioSources = new AudioSource[10];
    /// <summary>
    /// Integer Random.Range excludes its maximum, so the first wait is 1 or 2 seconds; the enemy
    /// then tilts to -30 or 30 degrees, holds for 2 to 5 seconds, and stands upright again, once
    /// per call.
    /// </summary>
    public IEnumerator RotateInsects()
    {
        int[] rotations = { -30, 30 };
        yield return new WaitForSeconds(Random.Range(1, 3));
        this.transform.rotation = Quaternion.Euler(0, 0, rotations[Random.Range(0, 2)]);
        yield return new WaitForSeconds(Random.Range(2f, 5f));
        this.transform.rotation = Quaternion.Euler(0, 0, 0);
    }

    private void Awake()
    {
        for (int i = 0; i < audioSources.Length; i++)
        {
            audioSources[i] = gameObject.AddComponent<AudioSource>();
            // Every pooled source is sent to the first mixer group matching "Sfx", so audioMixer
            // must be assigned and contain such a group before Awake runs.
            audioSources[i].outputAudioMixerGroup = audioMixer.FindMatchingGroups("Sfx")[0];
           audioSources[i].playOnAwake = false;
        }
    }

    public void PlaySound(string name)
    {
        // The clip is looked up by name in AudioManager's list; if no entry matches, Find returns
        // null and reading its clip throws.
        Sound s = System.Array.Find(AudioManager._instance.sounds, sound => sound.name == name);
        for (int i = 0; i < audioSources.Length; i++)
        {
            if (!audioSources[i].isPlaying)
            {
                audioSources[i].clip = s.clip;
             
                // Only the drop sound plays at full volume; every other sound plays at one tenth.
                if (name == "DropSpawn")
                {
                    audioSources[i].volume = 1;
                }
                else
                {
                    audioSources[i].volume = 0.1f;
                }

                // On an inactive object the clip is assigned but not played, and the loop still
                // stops at this source.
                if (gameObject.activeSelf)
                {
                    audioSources[i].Play();
                }

                break;
            }


        }

       
    }

    private void Start()
    {
        zomBieCollider = gameObject.GetComponent<BoxCollider2D>();
        // The integer range gives 0, 1 or 2, so each of the three smash sound names has a one in
        // three chance.
        switch(Random.Range(0, 3))
        {
            case 0:
                antSmashSound = "ZombieSmash1";
                break;
            case 1:
                antSmashSound = "ZombieSmash2";
                break;
            case 2:
                antSmashSound = "ZombieSmash3";
                break;
        }

        speed = moveSpeed;
        if(enemyAnt == EnemyType.Digger)
        {
            // Values 1 to 5 pass, so five diggers in six burrow: the first dig comes after 1 to 4
            // seconds and repeats every 3 or 4 seconds.
            if(Random.Range(0, 6) > 0) InvokeRepeating("ZombieDig", Random.Range(1, 5), Random.Range(3, 5));
        }
        if (enemyAnt == EnemyType.Teleporter)
        {
            // Teleporters first jump after 5 to 7 seconds, then every 3 or 4 seconds.
            InvokeRepeating("TeleportZombie", Random.Range(5, 8), Random.Range(3, 5));
        }

        // Only 61 to 99 pass, so about 39 in 100 enemies tilt.
        if (Random.Range(0, 100) > 60)
        {
            StartCoroutine(RotateInsects());
        }

    }

    private void SelectTeleportPoint()
    {
        selectedTPPoint = teleportPoints[Random.Range(0, 3)];
        // The pick is redrawn while it equals the current x exactly, so the jump lands at another
        // point.
        if (selectedTPPoint == this.transform.position.x)
        {
            while (selectedTPPoint == this.transform.position.x)
            {
                selectedTPPoint = teleportPoints[Random.Range(0, 3)];
            }
        }

    }

    private void TeleportZombie()
    {
        // The collider stays off for the whole teleport, so the enemy cannot be hit mid-jump;
        // TeleportStop turns it back on.
        zomBieCollider.enabled = false;
        SelectTeleportPoint();
        animator.SetTrigger("Teleport");
        PlaySound("Teleport");
        StartCoroutine(TeleportStop());
    }

    IEnumerator TeleportStop()
    {
        // The 0.3 second wait lets the teleport animation start before the position changes; only
        // x moves and y is kept.
        yield return new WaitForSeconds(.3f);
        this.transform.position = new Vector2(selectedTPPoint, this.transform.position.y);
        animator.SetTrigger("NotTeleport");
        // If the enemy was killed during the jump, the collider stays off.
        zomBieCollider.enabled = !smashed;
    }

    // Update is called once per frame
    void Update()
    {
       
        if (!smashed)
        {

            // Translate works in local space, so a tilted enemy drifts diagonally rather than
            // straight down.
            this.transform.Translate(-Vector3.up * speed * Time.deltaTime);
        }

        // Bait slows it to a third while foodAvailable is set, as it does the big zombie and the dog.
        speed = foodAvailable ? moveSpeed / 3 : moveSpeed;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Thunder")
        {
            // Disabling the collider first stops further trigger events, so a second Thunder
            // contact cannot add the score twice.
            GetComponent<BoxCollider2D>().enabled = false;
            PlaySound("Spark");
            smashed = true;
            animator.SetTrigger("Electrecuted");

            GameManager._instance.scores = GameManager._instance.scores + scoresGiveOnKill;

            TouchManager._instance.scoreText.text = "Score: " + GameManager._instance.scores.ToString(); 

            // The one second delay leaves time for the electrocution animation and the Spark sound
            // before the object is removed.
            Destroy(gameObject,1);
        }
    }

    public void ZombieDig()
    {
        zomBieCollider.enabled = false;
        animator.SetTrigger("Grounded");
        PlaySound("Digger");
        StartCoroutine(ZombieUnDig());
    }

    public IEnumerator ZombieUnDig()
    {
       
        // The enemy stays underground for 1.5 seconds, and the same Digger sound marks both going
        // down and coming up.
        yield return new WaitForSeconds(1.5f);
        animator.SetTrigger("NotGrounded");
        PlaySound("Digger");
        zomBieCollider.enabled = !smashed;
    }

    public void SpawnDropItem()
    { 
        // Only 96 to 99 pass, so four calls in a hundred drop an item; each of the six prefabs
        // then has an equal chance, and the sound plays only when something dropped.
        if (Random.Range(0, 100) > 95)
        {
            switch (Random.Range(0, 6))
            {
                case 0:
                    Instantiate(dropItemLife, this.transform.position, Quaternion.identity);
                    break;
                case 1:
                    Instantiate(dropItem5Bonus, this.transform.position, Quaternion.identity);
                    break;
                case 2:
                    Instantiate(dropItem10Bonus, this.transform.position, Quaternion.identity);
                    break;
                case 3:
                    Instantiate(dropItem25Bonus, this.transform.position, Quaternion.identity);
                    break;
                case 4:
                    Instantiate(dropItem50Bonus, this.transform.position, Quaternion.identity);
                    break;
                case 5:
                    Instantiate(dropItem100Bonus, this.transform.position, Quaternion.identity);
                    break;
            }

            PlaySound("DropSpawn");

        }

     
    }

    public void BabySpawn()
    {
        Debug.Log("Baby spawned");
        GameObject baby =  Instantiate(babyPrefab, this.transform.position, Quaternion.identity);
        // The clone is activated explicitly, so the baby appears even if babyPrefab is stored
        // inactive.
        baby.SetActive(true);
        PlaySound("BabyBorn");

    }

}
