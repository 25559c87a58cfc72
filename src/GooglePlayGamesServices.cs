/*
 * Keeps one persistent Google Play Games connection. Start configures and activates the platform,
 * tries to sign in, and shows the sign-in or sign-out button based on a stored flag. The sign-in
 * callback then sets the buttons from the real result. Achievement and leaderboard screens and
 * score reports go through Unity's Social API, which the activated platform handles.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class GooglePlayGamesServices : MonoBehaviour
{
    public Text signInfoText;
    public GameObject signInButton;
    public GameObject signOutButton;
    /// <summary>
    /// Awake keeps the first instance alive across scenes and destroys any later copy, which
    /// GameManager uses for PostScores.
    /// </summary>
    public static GooglePlayGamesServices _instance = null;
    public static GooglePlayGamesServices Instance
    {
        get
        {
            return _instance;
        }
    }

    private void Awake()
    {
        if (_instance != null && _instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        _instance = this;
        DontDestroyOnLoad(this.gameObject);
    }

    private void Start()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();
        SignIn();

        // Authentication answers later, so the buttons first reflect the last stored result and
        // the callback corrects them.
        if(PlayerPrefz.GetBool("GOOGELEPLAY_SIGNIN_INFO",false))
        {
            signOutButton.SetActive(true);
            signInButton.SetActive(false);
        }
        else
        {
            signInButton.SetActive(true);
            signOutButton.SetActive(false);
        }
    }

    void Update()
    {
        
    }

    public void SignIn()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                signOutButton.SetActive(true);
                signInButton.SetActive(false);
                // Only success writes the flag; a failed attempt leaves whatever value was stored
                // before.
                PlayerPrefz.SetBool("GOOGELEPLAY_SIGNIN_INFO", true);
            }
            else
            {
                signOutButton.SetActive(false);
                signInButton.SetActive(true);
                
                
            }
        });
    }

    public void SignOut()
    {
        PlayGamesPlatform.Instance.SignOut();
        signInButton.SetActive(true);
        signOutButton.SetActive(false);
        PlayerPrefz.SetBool("GOOGELEPLAY_SIGNIN_INFO", false);
    }

    public void ShowAchievements()
    {
        Social.ShowAchievementsUI();
    }

    public void ShowLeaderBoard()
    {
        Social.ShowLeaderboardUI();
    }

    public void PostScores(int scores,string leaderboardID)
    {
        // The report's success result is received but not acted on.
        Social.ReportScore(scores, leaderboardID, (bool success) => {
            
           
            
        });
    }

  
}
