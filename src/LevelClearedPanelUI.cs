using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the displayed score up toward GameManager's score each frame, then restores normal time
/// scale once the count has reached it.
/// </summary>
public class LevelClearedPanelUI : MonoBehaviour
{
    public float scoreCounter;
    public Text scoreCounterText;
    public bool starDisplayFunctionCallledOnce = false;
    public Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        scoreCounter = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if(scoreCounter < GameManager._instance.scores)
        {
            // Step scales with Time.timeScale, so while time is paused (0) the counter stalls; at
            // 1 it adds 20 per frame.
            scoreCounter = scoreCounter + Time.timeScale * 20;
            if(scoreCounter > GameManager._instance.scores)
            {
                scoreCounter = GameManager._instance.scores;
            }
            scoreCounterText.text = ((int)scoreCounter).ToString();
        }
        else
        {
            // Reached once the counter has been clamped to the score.
            Time.timeScale = 1;
        }
    }
}
