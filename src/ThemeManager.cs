/*
 * Shows one theme at a time from Configurations.Instance.themes and lets the player step through
 * them with the left and right buttons. Start and each step refresh the background sprite, the
 * name label and the lock overlay from the entry at currentSelectedTheme, and store that index in
 * LevelManager.theme. Unlock state comes from PlayerPrefz under a key built from the theme name,
 * and falls back to the entry's configured unlocked flag when nothing is stored. SwitchButtons
 * hides the left button at index 0 and the right button at the last index, so the buttons cannot
 * step the index outside the array.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThemeManager : MonoBehaviour
{
    public int currentSelectedTheme;

    public Image background;

    public Button leftButton;
    public Button rightButton;

    public Text themeName;

    public GameObject lockImage;

    public int theme;

    public bool _isUnlocked;
    /// <summary>
    /// Assigning this is what keeps the overlay in step: false shows lockImage and true hides it,
    /// so the overlay stays correct as long as code goes through the property rather than writing
    /// _isUnlocked directly.
    /// </summary>
    public bool isUnlocked
    {
        get
        {
            return _isUnlocked;
        }
        set
        {
            _isUnlocked = value;
            if (_isUnlocked)
            {
                lockImage.gameObject.SetActive(false);
            }
            else
            {
                lockImage.gameObject.SetActive(true);
            }

        }
    }

    void Start()
    {
        background.sprite = Configurations.Instance.themes[currentSelectedTheme].theme; 
        // For a theme named "Forest" the key is "THEME_Forest_UNLOCKED"; if that key was never
        // saved, the theme's configured unlocked value decides.
        isUnlocked = PlayerPrefz.GetBool(string.Format("THEME_{0}_UNLOCKED", Configurations.Instance.themes[currentSelectedTheme].themeName), Configurations.Instance.themes[currentSelectedTheme].unlocked);

        themeName.text = Configurations.Instance.themes[currentSelectedTheme].themeName;

        LevelManager.theme = currentSelectedTheme;
        SwitchButtons();
    }

    // Update is called once per frame
    void Update()
    {
         
    }

    public void ThemeRight()
    {
        currentSelectedTheme += 1;
        // The index is published before the visuals refresh, so LevelManager.theme follows the
        // selection even while the shown theme is locked.
        LevelManager.theme = currentSelectedTheme;

        background.sprite = Configurations.Instance.themes[currentSelectedTheme].theme;
        isUnlocked = PlayerPrefz.GetBool(string.Format("THEME_{0}_UNLOCKED", Configurations.Instance.themes[currentSelectedTheme].themeName), Configurations.Instance.themes[currentSelectedTheme].unlocked);

        themeName.text = Configurations.Instance.themes[currentSelectedTheme].themeName;
        SwitchButtons();
    }

    public void ThemeLeft()
    {
        currentSelectedTheme -= 1;
        LevelManager.theme = currentSelectedTheme;

        background.sprite = Configurations.Instance.themes[currentSelectedTheme].theme;
        isUnlocked = PlayerPrefz.GetBool(string.Format("THEME_{0}_UNLOCKED", Configurations.Instance.themes[currentSelectedTheme].themeName), Configurations.Instance.themes[currentSelectedTheme].unlocked);
       
        themeName.text = Configurations.Instance.themes[currentSelectedTheme].themeName;
        SwitchButtons();
    }

    public void SwitchButtons()
    {
        if (currentSelectedTheme == 0)
        {
            leftButton.gameObject.SetActive(false);
        }
        else
        {
            leftButton.gameObject.SetActive(true);
        }


        // With three themes Length - 1 is 2, so the right button hides at index 2; with a single
        // theme both buttons are hidden.
        if (currentSelectedTheme == Configurations.Instance.themes.Length - 1)
        {
            rightButton.gameObject.SetActive(false);
        }
        else
        {
            rightButton.gameObject.SetActive(true);
        }
    }

}
