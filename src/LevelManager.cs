/*
 * Keeps the menu's chosen level, theme and game mode in static fields so they outlive scene loads,
 * and starts play. Awake publishes this component as Instance so level buttons can report picks
 * through LevelSelection. Start resets score, lives and level id. SetKidsMode and GamePlayScene
 * each check a saved unlock flag. If it is set, they start the background music and load
 * GamePlayScene; if not, they show a message.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    public static int levelId;
    public static int scores;
    public static int lives;
    public static int theme;
    public int themeVal;
    public static LevelManager Instance;
    public static GameModes gameMode;
    public enum GameModes
    {
        Story,
        Survival,
        KidsMode
    }
    public LevelItem[] levelItems;
    public UIManager uiManager;
    public GameObject gameModeInfoPanel;
    public Text gameModeInfoText;
    public ScrollRect iapScroll;
    public float iapScrollPos;
    
    void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        scores = 0;
        lives = 3;
        levelId = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Copies the static theme into an instance field each frame so its value shows on the
        // component.
        themeVal = theme;
    }

    public void SetStoryMode()
    {
        gameMode = GameModes.Story;
    }

    public void SetKidsMode()
    {
        bool kidsModeUnlocked = PlayerPrefz.GetBool("KIDS_MODE_UNLOCKED", false);
        if(kidsModeUnlocked)
        {
            gameMode = GameModes.KidsMode;
            // Kids mode uses -1 as its level id, outside the zero-based range the level items use.
            levelId = -1;
            AudioManager._instance.musicSource.clip = AudioManager._instance.bgScore;
            AudioManager._instance.musicSource.volume = 0.1f;
            AudioManager._instance.musicSource.Play();
            SceneManager.LoadScene("GamePlayScene");
        }
        else
        {
            gameModeInfoText.text = "You need to purchase this mode first in shop to play it.";
            gameModeInfoPanel.SetActive(true);
        }
    }

    public void LevelSelection(LevelItem levelItem)
    {
        levelId = levelItem.id;
    }

    public void GamePlayScene()
    {
        // The mode becomes Story before the unlock check, so it changes even when the theme turns
        // out to be locked.
        gameMode = GameModes.Story;
        // The key holds the theme's name, for example THEME_Forest_UNLOCKED for a theme named
        // Forest, and the config's own unlocked flag is passed as the default.
        bool isUnlocked = PlayerPrefz.GetBool($"THEME_{Configurations.Instance.themes[theme].themeName}_UNLOCKED", Configurations.Instance.themes[theme].unlocked);
        if (isUnlocked)
        {
            AudioManager._instance.musicSource.clip = AudioManager._instance.bgScore;
            AudioManager._instance.musicSource.volume = 0.1f;
            AudioManager._instance.musicSource.Play();
            SceneManager.LoadScene("GamePlayScene");
        }
        else
        {
            gameModeInfoText.text = "This theme is not available for you right now. Buy it now from store to use it.";
            uiManager.screens[1].SetActive(true);
        }


    }
}
