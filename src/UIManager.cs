/*
 * Drives the main menu. It shows the best survival score from the stored high-score array, opens
 * screens[2] when Escape is pressed (the Android back button), and offers quit and external link
 * buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public GameObject[] screens;

    public Text bestScoreTXT;

    public int[] bestScores = new int[10];
    // Start is called before the first frame update
    void Start()
    {

        // Ten entries are read, with bestScores[0] (0 in a fresh array) as the default; index 0 is
        // treated as the best.
        bestScores = PlayerPrefz.GetIntArray("SURVIVAL_HIGHSCORES", bestScores[0], bestScores.Length);

        //High Score UI
        if (bestScores[0] > 0)
        {
            bestScoreTXT.text = "Best:\n" + bestScores[0].ToString();
            bestScoreTXT.gameObject.SetActive(true);
        }
        else
        {
            bestScoreTXT.gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

		if (Input.GetKeyDown(KeyCode.Escape))
		{
            screens[2].SetActive(true);
        }
    }

    #region Menu UI Buttons

   

    public void ExitGame()
    {
        Debug.Log("Application Quit");

        // Quit has no effect when running inside the editor, hence the log line.
        Application.Quit();
    }


    public void OpenPrivacy()
    {
        Application.OpenURL("https://sites.google.com/view/gameslyceprivacypolicyadsonly/home");
    }

    public void OpenMoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Game+Solranex");
    }

    #endregion Menu UI Buttons


    #region PopUp Screens

   
    #endregion PopUp Screens
}
