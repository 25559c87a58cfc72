/*
 * Loads the saved sound and vibration choices when the scene starts and applies each through the
 * same public methods the on and off buttons call. Calling those methods keeps four things
 * changing together: the field, the stored PlayerPrefz flag, the mixer volume and which button of
 * each pair is visible. Every toggle saves at once, so the choice carries over to later runs.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class Settings : MonoBehaviour
{
    public GameObject soundButtonOn;
    public GameObject soundButtonOff;
    public GameObject vibButtonOn;
    public GameObject vibButtonOff;
    public bool soundSettings;
    public bool vibSettings;
    public AudioMixer audioMixer;

    void Start()
    {
        // Both flags default to true on a first run, and Start then calls SoundOn and VibrationOn,
        // which write that default back to storage.
        soundSettings = PlayerPrefz.GetBool("SOUND_SETTING", true);
        vibSettings = PlayerPrefz.GetBool("VIBERATION_SETTING", true);

        if (!soundSettings)
        {

            SoundOff();
        }
        else if (soundSettings)
        {

            SoundOn();
        }

        if (!vibSettings)
        {

            VibrationOff();
        }
        else if (vibSettings)
        {

            VibrationOn();
        }

    }

    public void VibrationOn()
    {
        vibSettings = true;
        PlayerPrefz.SetBool("VIBERATION_SETTING", true);
        vibButtonOn.SetActive(true);
        vibButtonOff.SetActive(false);
    }

    public void VibrationOff()
    {
        vibSettings = false;
        PlayerPrefz.SetBool("VIBERATION_SETTING", false);
        vibButtonOff.SetActive(true);
        vibButtonOn.SetActive(false);
    }

    public void SoundOn()
    {
        soundSettings = true;
        PlayerPrefz.SetBool("SOUND_SETTING", true);
        // SfxVolume is a mixer parameter in decibels: 0 leaves the group at full level and the -80
        // used by SoundOff effectively silences it.
        audioMixer.SetFloat("SfxVolume", 0);
        soundButtonOn.SetActive(true);
        soundButtonOff.SetActive(false);
       
    }

    public void SoundOff()
    {
        soundSettings = false;
        PlayerPrefz.SetBool("SOUND_SETTING", false);
        audioMixer.SetFloat("SfxVolume", -80);
        soundButtonOff.SetActive(true);
        soundButtonOn.SetActive(false);
    }
}
