/*
 * A non-zombie walker moves straight down until smashed, plays a running sound once after a random
 * delay, and sometimes tilts for a while on the way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using UnityEngine.Audio;

public class Boy : MonoBehaviour
{
    public float moveSpeed;
    public Animator animator;
    public bool smashed;

    public AudioMixer audioMixer;
    AudioSource[] audioSources = new AudioSource[10];

    private void Awake()
    {
        for (int i = 0; i < audioSources.Length; i++)
        {
            audioSources[i] = gameObject.AddComponent<AudioSource>();
            audioSources[i].outputAudioMixerGroup = audioMixer.FindMatchingGroups("Sfx")[0];
            audioSources[i].playOnAwake = false;
        }        
    }

    public void PlaySound(string name)
    {
        // Uses AudioManager's sound list but plays on its own ten sources at a fixed 0.1 volume;
        // if all ten are busy the sound is skipped.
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

        Invoke("BoyStartSound", Random.Range(2.5f, 7f));

        int randomNo = Random.Range(0, 100);
        // Values 61 to 99 pass, so about 39 in 100 boys tilt.
        if (randomNo > 60)
        {
            StartCoroutine(RotateInsects());
        }

    }

    public IEnumerator RotateInsects()
    {
        int[] rotations = new[] { -30, 30 };
        yield return new WaitForSeconds(3f);
        // After three seconds it turns 30 degrees one way or the other (Range(0, 2) gives 0 or 1),
        // holds for 2 to 5 seconds, then stands upright again.
        transform.rotation = Quaternion.Euler(0, 0, rotations[Random.Range(0, 2)]);
        yield return new WaitForSeconds(Random.Range(2f, 5f));
        transform.rotation = Quaternion.Euler(0, 0, 0);

    }

    public void BoyStartSound()
    {
            PlaySound("BoyRun");
    }

    void Update()
    {
        if (!smashed)
        {
            // Translate works in local space by default, so while tilted the boy walks on a slant.
            transform.Translate(-Vector3.up * moveSpeed * Time.deltaTime);
        }
    }
}
