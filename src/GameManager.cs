/*
 * Runs one gameplay scene as a state machine. Start applies carried-over lives and score from
 * LevelManager plus one-shot booster flags, loads the stored high-score tables and settings, and
 * enters Counting. Update counts down, then in Running checks lives in Story and Survival or a
 * timer in KidsMode to switch to Failed or Success, whose handlers run once behind guard flags.
 * Failure stops time, inserts the score into its mode's ten-entry table, posts it to a leaderboard
 * and shows screens[3]. The public methods are UI handlers that pause, resume, retry, advance or
 * leave through LevelManager's static fields.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Awake destroys any later duplicate. Without DontDestroyOnLoad, each scene load makes a fresh
    /// manager, and Enemy reads the score total from here.
    /// </summary>
    public static GameManager _instance = null;
    public WaveSpawner waveSpawner;
    /// <summary>
    /// Indexes used here: 0 is hidden when confirming, 1 is the level-complete screen, 3 is the
    /// result screen and 4 is the confirm dialog, so at least five entries are needed.
    /// </summary>
    public GameObject[] screens;
    public GameObject levelTextGameObject;
    public GameObject timeTrialGameObject;
    public GameObject healthGameObject;
    public float timeTrialTime;
    public float gameStartCountdownTime;
    public float gameStartCountdown;
    public int lives;
    public Text livesText;
    public int scores;
    public int comboMultiplier;
    public Image[] stars;
    public Sprite[] starSprites;
    public Text levelText;
    public Text timeTrialRemTimeTxt;
    public AudioManager audioManager;
    public bool gameFailedStateCalledOnce;
    public bool gameSuccessStateCalledOnce;
    /// <summary>
    /// Ten zeros serve as the initial stored table on the first run; after that, Start replaces the
    /// array with the saved one.
    /// </summary>
    public int[] survivalHighScores = new int[10];
    public int[] timeHighScores = new int[10];

    public GameState gameState;
    public Animator levelClearedAnimator;
    public int id;
    public bool vibSetting;
    public bool musicSetting;
    public bool soundSetting;
    public SpriteRenderer background;
    public static GameManager Instance
    {
        get
        {
            return _instance;
        }
    }

    public enum GameState
    { 
        Counting, Paused, Running, Failed,Success

    }

    private void Awake()
    {
        if (_instance != null && _instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        _instance = this;
    }

    void Start()
    {
      
        lives = LevelManager.lives;
        // Only the first set flag among X2, X3 and X5 is applied and cleared. If X2 and X5 are
        // both set, this game gets double scores and X5 stays set for a later game.
        if (PlayerPrefz.GetBool("X2_SCORES",false))
        {
            comboMultiplier = 2;
            PlayerPrefz.SetBool("X2_SCORES", false);

        }
        else if (PlayerPrefz.GetBool("X3_SCORES", false))
        {
            comboMultiplier = 3;
            PlayerPrefz.SetBool("X3_SCORES", false);
        }
        else if (PlayerPrefz.GetBool("X5_SCORES", false))
        {
            comboMultiplier =5;
            PlayerPrefz.SetBool("X5_SCORES", false);
        }
        else
        {
            comboMultiplier = 1;
        }

        // Lives boosters follow the same rule, one per game: 3 carried lives with LIVES_2 set
        // gives 5.
        if(PlayerPrefz.GetBool("LIVES_1",false))
        {
            lives = lives + 1;
            PlayerPrefz.SetBool("LIVES_1", false);
        }
        else if (PlayerPrefz.GetBool("LIVES_2", false))
        {
            lives = lives + 2;
            PlayerPrefz.SetBool("LIVES_2", false);
        }
        else if (PlayerPrefz.GetBool("LIVES_3", false))
        {
            lives = lives + 3;
            PlayerPrefz.SetBool("LIVES_3", false);
        }
        else if (PlayerPrefz.GetBool("LIVES_5", false))
        {
            lives = lives + 5;
            PlayerPrefz.SetBool("LIVES_5", false);
        }

        background.sprite = Configurations.Instance.themes[LevelManager.theme].theme;

        scores = LevelManager.scores;
        gameStartCountdown = gameStartCountdownTime;

        // On the first run the zero table is written, so later reads here and in the high-score
        // menu find a stored array.
        if (!PlayerPrefs.HasKey("SURVIVAL_HIGHSCORES"))
        {
            PlayerPrefz.SetIntArray("SURVIVAL_HIGHSCORES", survivalHighScores);
        }
        else
        {
            survivalHighScores = PlayerPrefz.GetIntArray("SURVIVAL_HIGHSCORES");
        }

        if (!PlayerPrefs.HasKey("TIMERUSH_HIGHSCORES"))
        {
            PlayerPrefz.SetIntArray("TIMERUSH_HIGHSCORES", timeHighScores);
        }
        else
        {
            timeHighScores = PlayerPrefz.GetIntArray("TIMERUSH_HIGHSCORES");
        }

        // The three settings default to on when they have never been saved.
        vibSetting = PlayerPrefz.GetBool("VIBERATION_SETTING", true);
        musicSetting = PlayerPrefz.GetBool("MUSIC_SETTING", true);
        soundSetting = PlayerPrefz.GetBool("SOUND_SETTING", true);

        // The scene must contain an object tagged AudioManager, or this lookup throws and Start
        // stops before LevelInitialize.
        audioManager = GameObject.FindGameObjectWithTag("AudioManager").GetComponent<AudioManager>();
        id = LevelManager.levelId;
        gameState = GameState.Counting;
        LevelInitialize();
       
    }

    /// <summary>
    /// Hides the given panel and restarts play at normal speed.
    /// </summary>
    public void DisplayImageDisplay(GameObject display)
    {
        display.SetActive(false);
        gameState = GameState.Running;
        Time.timeScale = 1;
    }

    public void LevelInitialize()
    {
        livesText.text = lives.ToString();
        // All three listed modes show the health display; any other mode leaves it as the scene
        // set it.
        switch (LevelManager.gameMode)
        {
            case LevelManager.GameModes.Story:
                healthGameObject.SetActive(true);
                break;
            case LevelManager.GameModes.Survival:
                healthGameObject.SetActive(true);
                break;
            case LevelManager.GameModes.KidsMode:
                healthGameObject.SetActive(true);
                break;
        }
    }

    void Update()
    {
        switch (gameState)
        {
           
            case GameState.Counting:
                // With a 3 second countdown, the text truncates toward zero and shows 2, 1 and 0;
                // play starts once the value reaches zero or below.
                if (gameStartCountdown >= 0)
                {
                    gameStartCountdown -= Time.deltaTime;
                    countdownText.text =((int)gameStartCountdown).ToString();
                }

                if(gameStartCountdown <= 0)
                {
                    gameState = GameState.Running;
                    countdownPanel.SetActive(false);
                }
                break;
            case GameState.Running:
                GameRunningState();
                break;
            case GameState.Paused:
                GamePausedState();
                break;
            case GameState.Failed:
                // The handler sets the flag itself, so on later frames in the same state nothing
                // runs again.
                if(!gameFailedStateCalledOnce)
                { 
                    GameFailedState();
                   
                }
                break;
            case GameState.Success:
                if (!gameSuccessStateCalledOnce)
                {
                    GameSuccessState();
                   
                }
                break;

        }
    }


    void GameRunningState()
    {
        switch (LevelManager.gameMode)
        {
            case LevelManager.GameModes.Story:
                if(lives<=0)
                {
                    gameState = GameState.Failed;
                }
                break;
            case LevelManager.GameModes.KidsMode:
                // Only KidsMode is timed: the timer stops at or just below zero, and reaching it
                // counts as success, not failure.
                if (timeTrialTime > 0)
                {
                    timeTrialTime -= Time.deltaTime;
                }
                DisplayRemTime(timeTrialTime);
                if (timeTrialTime<=0)
                {
                    gameState = GameState.Success;
                }
                break;
            case LevelManager.GameModes.Survival:
                if(lives<=0)
                {
                    gameState = GameState.Failed;
                }
                break;
        }
    }

    void DisplayRemTime(float remTime)
    {
        // For example, 75.4 seconds shows "1 : 15", and 65 seconds shows "1 : 5" because seconds
        // are not zero-padded.
        System.TimeSpan span = System.TimeSpan.FromSeconds(remTime);
        timeTrialRemTimeTxt.text = string.Format("{0} : {1}", span.Minutes, span.Seconds);
    }

    void GamePausedState()
    {
        Time.timeScale = 0;
    }

    void GameFailedState()
    {
        // Marking the spawner Completed stops new waves before time is frozen for the result
        // screen.
        waveSpawner.state = WaveSpawner.SpawningState.Completed;
        audioManager.PlaySound("GameOver");
        gameFailedStateCalledOnce = true;
        Time.timeScale = 0;
        SaveHighScores();
        screens[3].SetActive(true);
      
       
    }

    private void SaveHighScores()
    {
        switch (LevelManager.gameMode)
        {
            // Story and Survival share the survival table; KidsMode uses the time-rush table.
            case LevelManager.GameModes.Story:
            case LevelManager.GameModes.Survival:
                InsertAndSort(survivalHighScores, scores);
                PlayerPrefz.SetIntArray("SURVIVAL_HIGHSCORES", survivalHighScores);
                GooglePlayGamesServices._instance.PostScores(scores, "YOUR_SURVIVAL_LEADERBOARD_ID");
                break;
            case LevelManager.GameModes.KidsMode:
                InsertAndSort(timeHighScores, scores);
                PlayerPrefz.SetIntArray("TIMERUSH_HIGHSCORES", timeHighScores);
                GooglePlayGamesServices._instance.PostScores(scores, "YOUR_TIME_LEADERBOARD_ID");
                break;
         }
    }

    public GameObject countdownPanel;
    public Text countdownText;
    public int lastHighestScores;
    /// <summary>
    /// Expects scoreArray sorted high to low with at most ten entries, the size of temp. For
    /// [50,30,10,0,…], inserting 40 finds slot 1, shifts 30 and 10 down one place and drops the
    /// last entry, giving [50,40,30,10,…]. Only a strictly greater score is inserted ahead, so an
    /// equal score lands after the existing one, and a score no better than any entry leaves the
    /// table unchanged.
    /// </summary>
    public void InsertAndSort(int[] scoreArray, int newHighScore)
    {
        int bonusBrains = 0 ;
      
        // The old top score is captured before insertion so the bonus check compares against the
        // previous record.
        lastHighestScores = scoreArray[0];
        int[] temp = new int[10];
       
        for(int i=0;i<scoreArray.Length;i++)
        {
            if(newHighScore > scoreArray[i])
            {
                for(int j=i; j<scoreArray.Length;j++)
                {
                    temp[j] = scoreArray[j];
                }
                scoreArray[i] = newHighScore;

                for(int j = i+1;j<scoreArray.Length;j++)
                {
                    scoreArray[j] = temp[j - 1];
                }
                break;
            }
        }
        // The comparison uses the game's scores field; beating the old top adds 1 to 3 brains,
        // starting from the configured opening amount if none were stored.
        if (scores > lastHighestScores)
        {
            bonusBrains = Random.Range(1, 4);

            int brains = PlayerPrefs.GetInt("PLAYER_BRAINS", Configurations.Instance.brainsGivenAtStart);
            PlayerPrefs.SetInt("PLAYER_BRAINS", brains + bonusBrains);

        }
        // Fills the result panel with this game's score and the table's top entry after insertion.
        highScorePanelScoreTXT.text = scores.ToString();
        highScorePanelHighScoreTxt.text = scoreArray[0].ToString();

    }

    public Text highScorePanelScoreTXT;
    public Text highScorePanelHighScoreTxt;

    void GameSuccessState()
    {
        gameSuccessStateCalledOnce = true;
        Debug.Log("GameEnded");
        // Unlike failure, success keeps time running at normal speed.
        Time.timeScale = 1;

        audioManager.PlaySound("GameOver");

        // id is zero-based, so level 0 is shown as "LEVEL 1 Completed".
        levelText.text = "LEVEL " + (id + 1)+" Completed";
        screens[1].SetActive(true);
       
    }


    /// <summary>
    /// The parameter hides the id field. Time is frozen on the next Update through GamePausedState,
    /// not here.
    /// </summary>
    public void PauseGame(int id)
    {
        gameState = GameState.Paused;
        screens[id].SetActive(true);
    }

    public void ConfirmDialog()
    {
        screens[0].SetActive(false);
        screens[4].SetActive(true);
    }

    public void ResumeGame(int id)
    {
        gameState = GameState.Running;
        Time.timeScale = 1;
        screens[id].SetActive(false);
    }

    /// <summary>
    /// Resets LevelManager to 3 lives and no score before reloading, so the new manager's Start
    /// begins fresh; boosters cleared earlier are not reapplied.
    /// </summary>
    public void RetryLevel()
    {
        gameState = GameState.Running;
        Time.timeScale = 1;
        LevelManager.lives = 3;
        LevelManager.scores = 0;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// Carries this level's score and lives into the next scene's Start through LevelManager.
    /// </summary>
    public void NextLevel()
    {
        LevelManager.levelId = id + 1;
        LevelManager.scores = scores;
        LevelManager.lives = lives;
        Time.timeScale = 1;
        SceneManager.LoadScene("GamePlayScene");
    }

    public void LoadMenu()
    {

        gameState = GameState.Running;
        Time.timeScale = 1;
        // GooglePlayGamesServices persists across scenes and destroys later copies, so removing
        // the old objects lets the menu scene's own instances take over.
        Destroy(GameObject.FindGameObjectWithTag("GooglePlayServices"));
        Destroy(GameObject.FindGameObjectWithTag("AudioManager"));
        SceneManager.LoadScene("MenuScene");
    }

    public void ConfirmLoadMenu()
    {
        // In KidsMode, quitting still records the score and shows the result screen instead of
        // leaving straight away.
        if (LevelManager.gameMode == LevelManager.GameModes.KidsMode)
        {
            SaveHighScores();
            screens[4].SetActive(false);
            screens[3].SetActive(true);
        }
        else
        {
            LoadMenu();
        }
       
    }

    public void ClickSound()
    {
        audioManager.PlaySound("Click");
    }

    public void BoosterPlaySound(string sound)
    {
        audioManager.PlaySound(sound);
    }

}
