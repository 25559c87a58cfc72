/*
 * Shows or hides the survival and time-trial lock overlays when the scene starts, using the saved
 * unlock flags of two levels. The key LEVEL_5_UNLOCKED gates survival and LEVEL_10_UNLOCKED gates
 * time trial, each read with false as the default.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModeSelectionManager : MonoBehaviour
{
    public GameObject survivalLock;
    public GameObject timeTrialLock;
    public bool survivalUnlocked;
    public bool timeTrialUnlocked;
    public Button survivalButton;
    public Button timeTrialButton;
    // Start is called before the first frame update
    void Start()
    {
        survivalUnlocked = PlayerPrefz.GetBool($"LEVEL_{5}_UNLOCKED", false);
        timeTrialUnlocked = PlayerPrefz.GetBool($"LEVEL_{10}_UNLOCKED", false);
        if (survivalUnlocked)
        {
            survivalLock.SetActive(false);
        }
        else
        {
            survivalLock.SetActive(true);
        }
        if (timeTrialUnlocked)
        {
            timeTrialLock.SetActive(false);
        }
        else
        {
            timeTrialLock.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
