/*
 * Spins a prize wheel: Spin picks a random slot and a number of full turns. The SpinTheWheel
 * coroutine rotates this object along a randomly chosen AnimationCurve, then grants the landing
 * slot's prize as a PlayerPrefz flag, shows the prize panel and plays a win or loss sound. Slots 0
 * to 5 and 7 call SpinTimer.ResetTime to restart the cooldown. The spinning flag stops another
 * Spin call from starting mid-spin.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpinWheel : MonoBehaviour
{
    /// <summary>
    /// The list's count sets the number of slots, but its values are only logged; what each index
    /// grants is fixed by the switch in SpinTheWheel.
    /// </summary>
    public List<int> prize;
    public List<AnimationCurve> animationCurves;
    public SpinTimer spinTime;
    bool spinning;
    float anglePerItem;
    int randomTime;
    int itemNumber;
    public int freeSpins;
    public Button spinButton;
    public Button backButton;
    public GameObject prizePanel;
    public Image prizePanelImage;
    public Text prizePanelText;
    public AudioManager audioManager;

    private void OnEnable()
    {
        audioManager = GameObject.FindGameObjectWithTag("AudioManager").GetComponent<AudioManager>();
        // Reset to one each time the object is enabled.
        freeSpins = 1;
    }

    // Start is called before the first frame update
    void Start()
    {
        spinning = false;
        // Integer division happens before the float conversion: 8 slots give 45 degrees, 7 give 51
        // rather than 51.43, and an empty list throws DivideByZeroException.
        anglePerItem = 360/prize.Count;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Spin()
    {
        if(spinning == false)
        {
            // The int overload excludes the maximum, so randomTime is 3 or 4, and itemNumber is
            // any valid index.
            randomTime = Random.Range(3, 5);
            itemNumber = Random.Range(0, prize.Count);

            // This is whole turns plus the slot's offset: with 4 turns, slot 2 and 45 degrees per
            // slot, maxAngle is 1440 + 90 = 1530, and the spin lasts 5 * 4 = 20 seconds.
            float maxAngle = (360 * randomTime) + (itemNumber * anglePerItem);
            // StartCoroutine runs SpinTheWheel up to its first yield before returning, so spinning
            // is already true when this call ends and a repeated tap is ignored.
            StartCoroutine(SpinTheWheel((5 * randomTime), maxAngle));
            freeSpins--;
        }
        
    }

    IEnumerator SpinTheWheel(float time, float maxAngle)
    {
        spinning = true;
        spinButton.interactable = false;
        backButton.interactable = false;

        float timer = 0.0f;
        float startAngle = transform.eulerAngles.z;
        // Subtracting the current angle makes maxAngle the absolute end rotation, so the landing
        // depends only on the slot; for example, a start of 90 and a target of 1530 rotate 1440
        // and end at 1530, which is 90 degrees.
        maxAngle = maxAngle - startAngle;

        int animationCurveNumber = Random.Range(0, animationCurves.Count);
        Debug.Log("Animation Curve No. : " + animationCurveNumber);

        while (timer < time)
        {  
            //to calculate rotation
            float angle = maxAngle * animationCurves[animationCurveNumber].Evaluate(timer/time);
            // The curve is sampled at the elapsed fraction, from 0 up to just below 1, so it must
            // run from 0 to 1 for the wheel to start in place and meet the final snap.
            transform.eulerAngles = new Vector3(0, 0, angle + startAngle);
            timer += Time.deltaTime;
            yield return 0;
        }

        // This snaps to the exact target, since the last frame inside the loop stops short of a
        // fraction of 1.
        transform.eulerAngles = new Vector3(0, 0, maxAngle + startAngle);
        spinning = false;

        spinButton.interactable = true;
        backButton.interactable = true;

        Debug.Log("Prize: " + prize[itemNumber]);

        // Cases 0 to 7 are tied to slot indexes; an index of 8 or more matches no case, so it
        // grants nothing, shows no panel and leaves the cooldown alone.
        switch (itemNumber)
        {
            case 0:
                PlayerPrefz.SetBool("X2_SCORES", true);
                prizePanelText.text = "You will now get twice the scores for your next game";
                prizePanel.SetActive(true);
                audioManager.PlaySound("CasinoWin");
                spinTime.ResetTime();
                break;
            case 1:
                PlayerPrefz.SetBool("X3_SCORES", true);
                prizePanelText.text = "You will now get 3 times the scores for your next game";
                prizePanel.SetActive(true);
                audioManager.PlaySound("CasinoWin");
                spinTime.ResetTime();
                break;
            case 2:
                PlayerPrefz.SetBool("LIVES_1", true);
                prizePanelText.text = "You will get one extra life for your next game";
                prizePanel.SetActive(true);
                audioManager.PlaySound("CasinoWin");
                spinTime.ResetTime();
                break;
            case 3:
                PlayerPrefz.SetBool("LIVES_2", true);
                prizePanelText.text = "You will get two extra lives for your next game";
                prizePanel.SetActive(true);
                audioManager.PlaySound("CasinoWin");
                spinTime.ResetTime();
                break;
            case 4:
                prizePanelText.text = "Oopss!! You did not win anything this time. Try Again";
                prizePanel.SetActive(true);
                audioManager.PlaySound("CasinoLost");
                spinTime.ResetTime();
                break;
            case 5:
                PlayerPrefz.SetBool("LIVES_3", true);
                prizePanelText.text = "You will get three extra lives for your next game";
                prizePanel.SetActive(true);
                audioManager.PlaySound("CasinoWin");
                spinTime.ResetTime();
                break;
            case 6:
                // The free spin adds back to freeSpins and skips ResetTime, so the cooldown is not
                // restarted.
                freeSpins++;
                prizePanelText.text = "You get a free spin";
                prizePanel.SetActive(true);
                audioManager.PlaySound("CasinoWin");
                
                break;
            case 7:
                PlayerPrefz.SetBool("LIVES_5", true);
                prizePanelText.text = "You will now get 5 extra lives for your next game";
                prizePanel.SetActive(true);
                audioManager.PlaySound("CasinoWin");
                spinTime.ResetTime();
                break;
        }
    }
}
