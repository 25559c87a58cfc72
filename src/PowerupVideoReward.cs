/*
 * Offers a rewarded video ad once a cooldown has run out and grants one extra life when the video
 * is watched to the end. Start works out the wait left by subtracting what cooldownTimer.CheckDate
 * returns from maxNewAdGetTime, first saving a date if none is stored yet. For example, 300 minus
 * 120 leaves 180. Update counts that down and shows videoRewardButton only when it reaches zero.
 * ShowAd pauses time, and HandleAdResult restarts the cooldown for Finished or Skipped results but
 * not for Failed ones.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class PowerupVideoReward : MonoBehaviour
{
    public GameObject adScreen;
    public Text meatAmountTxt;
    public  GameObject rewardPanel;

    public float maxNewAdGetTime;
    public float remainingTime;

    public CooldownTimeManager cooldownTimer;
    public bool timerRun;
    public GameObject videoRewardButton;
    private void Awake() 
    {
        if(Advertisement.isSupported)
        {
            if(!Advertisement.isInitialized)
            {
                Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",true);
            }
        }    
    }

    // Start is called before the first frame update
    void Start()
    {
        if(!PlayerPrefs.HasKey(cooldownTimer.saveLocation))
        {
            cooldownTimer.SaveDate();
        }
        
        remainingTime=maxNewAdGetTime;
        remainingTime -=cooldownTimer.CheckDate();


    }

    // Update is called once per frame
    void Update()
    {
        // Counting stops once the value drops below zero, so it ends at a small negative number.
        if(remainingTime>=0)
        {
            remainingTime -= Time.deltaTime;
        }
        if (remainingTime <= 0)
        {
            videoRewardButton.SetActive(true);
            
        }
        else
        {
            videoRewardButton.SetActive(false);
        }

        // The ad overlay follows Advertisement.isShowing every frame.
        if (Advertisement.isShowing)
        {
            adScreen.SetActive(true);
        }
        else
        {
            adScreen.SetActive(false);
        }
    }

    public void ShowAd()
    {
        Advertisement.Show("rewardedVideo",new ShowOptions{resultCallback=HandleAdResult});
        // The game stays paused until a result arrives; Failed and Skipped unpause directly, and
        // Finished waits for CloseAdReward.
        Time.timeScale = 0;
    }

    private void HandleAdResult(ShowResult resultAd)
    {
        // Failed keeps this false so the button stays available for another try.
        bool restartCooldown = false;
        switch (resultAd)
        {
            case ShowResult.Finished:
            {
                // Time stays paused here; CloseAdReward resumes it when the reward panel is
                // closed.
                GameManager._instance.lives++;
                GameManager._instance.livesText.text = GameManager._instance.lives.ToString();
                rewardPanel.SetActive(true);
                restartCooldown = true;
                AudioManager._instance.PlaySound("CasinoWin");
                break;

            }
            case ShowResult.Skipped:
                Debug.Log("You skipped");
                restartCooldown = true;
                GameManager._instance.gameState =GameManager.GameState.Running;
                Time.timeScale = 1;
                break;
            
            case ShowResult.Failed:
                Debug.Log("no ad to show");
                restartCooldown = false;
                GameManager._instance.gameState =GameManager.GameState.Running;
                Time.timeScale = 1;
                break;
        }

        if (restartCooldown)
        {
            // Saving a new date makes the next Start measure the wait from this ad.
            cooldownTimer.SaveDate();
            remainingTime = maxNewAdGetTime;
        }
        
    }

    /// <summary>
    /// Resumes the game and hides the reward panel after a finished ad.
    /// </summary>
    public void CloseAdReward()
    {
        GameManager._instance.gameState =GameManager.GameState.Running;
        Time.timeScale = 1;
        rewardPanel.SetActive(false);
    }
}
