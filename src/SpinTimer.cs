/*
 * Counts down the wait before the wheel can be spun again. It starts from maxNewSpinTime minus
 * what CooldownTimeManager reports since the saved date, and enables the spin button only once the
 * count reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpinTimer : MonoBehaviour
{
    public float maxNewSpinTime;
    public float remainingTime;
    public CooldownTimeManager cooldownTimer;
    public bool timerRun;
    public GameObject spinButton;
    public Text remainingTimeTxt;
    public bool freeSpinRestOnce;

    void Start()
    {
        if (!PlayerPrefs.HasKey(cooldownTimer.saveLocation))
        {
        }

        this.remainingTime = maxNewSpinTime;
        // Whatever CheckDate returns is subtracted from a value counted down in seconds; for
        // example, a maximum of 86400 and a result of 3600 leave 82800.
        this.remainingTime -= cooldownTimer.CheckDate();
    }

    void Update()
    {
        // Counting stops once the value goes below zero, and the label is then hidden; at exactly
        // 0 the label still shows while the button below is enabled.
        if(remainingTime >= 0)
        {
            this.remainingTime -= Time.deltaTime;
            remainingTimeTxt.gameObject.SetActive(true);
            DisplayTime(remainingTime);
        }

        
        else
        {
            remainingTimeTxt.gameObject.SetActive(false);
        }

        if(remainingTime <= 0)
        {
            spinButton.GetComponent<Button>().interactable = true;
        }
        else
        {
            spinButton.GetComponent<Button>().interactable = false;
        }
    }

    public void DisplayTime(float time)
    {
        System.TimeSpan timeSpan = System.TimeSpan.FromSeconds(time);
        // Parts are not zero-padded and days are dropped; for example, 3725 seconds shows "Next
        // spin in 1:2:5".
        remainingTimeTxt.text = string.Format("Next spin in {0}:{1}:{2}", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
    }

    public void ResetTime()
    {
        // Saves the current date before restarting the full wait, so after a reload Start
        // subtracts the time elapsed since this call.
        cooldownTimer.SaveDate();
        this.remainingTime = maxNewSpinTime;
    }
}
