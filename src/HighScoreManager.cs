/*
 * Shows the two stored ten-entry high-score tables in a menu, one at a time, in the same text
 * fields. Start loads the survival and time-rush arrays, using zeros when a table has never been
 * saved, and shows survival first. Each display method writes its table and swaps the active tab
 * image.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScoreManager : MonoBehaviour
{
    public Text[] textHighScores;

    public int[] survivalHighScore;
    public int[] timeHighScore;

    public GameObject survivalActiveImage, timeRushActiveImage;
    void Start()
    {
       if(PlayerPrefs.HasKey("SURVIVAL_HIGHSCORES"))
        {
            survivalHighScore = PlayerPrefz.GetIntArray("SURVIVAL_HIGHSCORES");
        }
        else
        {
            survivalHighScore = new int[10];
        }

        if (PlayerPrefs.HasKey("TIMERUSH_HIGHSCORES"))
        {
            timeHighScore = PlayerPrefz.GetIntArray("TIMERUSH_HIGHSCORES");
        }
        else
        {
            timeHighScore = new int[10];
        }

        SurvivalHighScoreDisplay(survivalActiveImage);
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SurvivalHighScoreDisplay(GameObject activeImage)
    {
        // textHighScores must not have more entries than the table, which holds ten when created
        // here.
        for(int i=0;i< textHighScores.Length; i++)
        {
            textHighScores[i].text = survivalHighScore[i].ToString();
        }

        // The survival view activates the image it is given. The time view ignores its argument
        // and always uses timeRushActiveImage.
        activeImage.SetActive(true);
        timeRushActiveImage.SetActive(false);
    }

    public void TimeHighScoreDisplay(GameObject activeImage)
    {
        for (int i = 0; i < textHighScores.Length; i++)
        {
            textHighScores[i].text = timeHighScore[i].ToString();
        }

        timeRushActiveImage.SetActive(true);
        survivalActiveImage.SetActive(false);
    }

}
