/*
 * Keeps one audio object alive across scenes that starts the menu theme and plays named sound
 * effects through a pool of its own AudioSources. Awake decides which instance survives and builds
 * the pool, Start reads the saved settings and starts the music, and PlaySound hands each effect
 * to the first idle source.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public class AudioManager : MonoBehaviour
{

    public AudioMixer audioMixer;

    public AudioClip menuTheme;
    public AudioClip bgScore;

    public Sound[] sounds;
    /// <summary>
    /// Twenty sources cap how many effects can overlap; a twenty-first request at the same moment
    /// finds no idle source and is dropped.
    /// </summary>
    AudioSource[] audioSources = new AudioSource[20];

    public static AudioManager _instance = null;

    public int musicSettings;
    public int soundSettings;

    public AudioSource musicSource;

    public static AudioManager Instance
    {
        get
        {
            return _instance;
        }
    }

    private void Awake()
    {
        // A second copy arriving with a new scene removes its whole GameObject, so only the first
        // instance keeps the pool and the static reference.
        if (_instance != null && _instance != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            _instance = this;
            DontDestroyOnLoad(this.gameObject);
            for (int i = 0; i < audioSources.Length; i++)
            {
                audioSources[i] = gameObject.AddComponent<AudioSource>();
                audioSources[i].playOnAwake = false;
            }
        }
    }


    // Start is called before the first frame update
    void Start()
    {
        musicSettings = PlayerPrefs.GetInt("MusicSettings");
        soundSettings = PlayerPrefs.GetInt("SoundSettings");

        if (musicSettings == 0) //ON MUSIC
        {
        }
        else if (musicSettings == 1) //OFF MUSIC
        {
        }
        if (soundSettings == 0) //ON SOUND
        {
        }
        else if (soundSettings == 1) //OFF SOUND
        {
        }

        musicSource.clip = menuTheme;
        musicSource.Play();
    }

    public void PlaySound(string name)
    {
        // Lookup is by exact name, and the first matching entry wins when names repeat.
        Sound s = System.Array.Find(sounds, sound => sound.name == name);

        for (int i = 0; i < audioSources.Length; i++)
        {
            if (!audioSources[i].isPlaying)
            {
                // Routes the effect to the first mixer group whose name matches Sfx, so effects
                // follow that group's volume.
                audioSources[i].outputAudioMixerGroup = audioMixer.FindMatchingGroups("Sfx")[0];
                audioSources[i].clip = s.clip;
                audioSources[i].volume = s.volume;
                if (audioSources[i].enabled)
                {
                    audioSources[i].Play();
                }
                break;
            }
        }
    }

    public void StopSound(string name)
    {
        Sound s = System.Array.Find(sounds, sound => sound.name == name);
        if (s == null)
        {
            return;
        }
    }

    public void ClickSound()
    {
        PlaySound("Click");
    }

    public void BuySound()
    {
        PlaySound("Buy");
    }
}
