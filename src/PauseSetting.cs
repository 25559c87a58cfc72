/*
 * Loads the music, sound and vibration toggles from saved preferences at start and applies them,
 * then serves the On and Off button handlers. Each handler sets its flag, saves it right back, and
 * shows or hides the matching Off button object. Music and sound also set an AudioMixer volume
 * parameter, while vibration instead copies its flag into GameManager's vibSetting.
 */
using UnityEngine;
using UnityEngine.Audio;

public class PauseSetting : MonoBehaviour
{
    public GameObject musicButtonOn;
    public GameObject musicButtonOff;

    public GameObject soundButtonOn;
    public GameObject soundButtonOff;

    public GameObject vibButtonOn;
    public GameObject vibButtonOff;

    public bool musicSetting;
    public bool soundSettings;
    public bool vibSettings;

    public AudioMixer audioMixer;
    // Start is called before the first frame update
    void Start()
    {
        // True is passed as each default, so every option starts on until a player turns it off.
        musicSetting = PlayerPrefz.GetBool("MUSIC_SETTING", true);
        soundSettings = PlayerPrefz.GetBool("SOUND_SETTING", true);
        vibSettings = PlayerPrefz.GetBool("VIBERATION_SETTING", true);

        // Start goes through the same handlers, so the mixer, buttons and GameManager match the
        // loaded values, and each value is written back unchanged.
        if (!musicSetting)
        {
            MusicOff();
        }
        else
        if(musicSetting)
        {
            MusicOn();
        }



        if (!soundSettings)
        {
            SoundOff();
        }
        else
        if (soundSettings)
        {
            SoundOn();
        }

        if(!vibSettings)
        {
            VibrationOff();
        }
        else if(vibSettings)
        {
            VibrationOn();
        }
    }


    public void VibrationOn()
    {
        vibSettings = true;
        GameManager._instance.vibSetting = vibSettings;
        PlayerPrefz.SetBool("VIBERATION_SETTING", vibSettings);

        vibButtonOff.SetActive(false);
    }

    public void VibrationOff()
    {
        vibSettings = false;
        GameManager._instance.vibSetting = vibSettings;
        PlayerPrefz.SetBool("VIBERATION_SETTING", vibSettings);

        vibButtonOff.SetActive(true);
    }

    public void MusicOn()
    {
        musicSetting = true;
        PlayerPrefz.SetBool("MUSIC_SETTING", musicSetting);

        audioMixer.SetFloat("MainMusicVolume", 0f);

        musicButtonOff.SetActive(false);
    }

    public void MusicOff()
    {
        musicSetting = false;
        PlayerPrefz.SetBool("MUSIC_SETTING", musicSetting);

        // -80 dB on the exposed parameter silences the music, while MusicOn sets 0 dB, which
        // leaves it unattenuated.
        audioMixer.SetFloat("MainMusicVolume", -80f);

        musicButtonOff.SetActive(true);
    }


    public void SoundOn()
    {
        soundSettings = true;
        PlayerPrefz.SetBool("SOUND_SETTING", soundSettings);

        audioMixer.SetFloat("SfxVolume", 0f);

        soundButtonOff.SetActive(false);
    }

    public void SoundOff()
    {
        soundSettings = false;
        PlayerPrefz.SetBool("SOUND_SETTING", soundSettings);

        audioMixer.SetFloat("SfxVolume", -80f);

        soundButtonOff.SetActive(true);
    }
}
