/*
 * Acts as a bottom barrier: any collider entering it is destroyed, and zombies, big zombies and
 * dogs that reach it cost a life and may vibrate the phone outside KidsMode.
 */
using UnityEngine;
using UnityEngine.UI;


public class EndTrigger : MonoBehaviour
{

    public static EndTrigger _instance = null;

    //number of hearts in the Level
    public int heartsCount;

    public static EndTrigger Instance
    {
        get
        {
            return _instance;
        }
    }


    private void Awake()
    {
        // Only the first instance in a scene survives; unlike AudioManager it does not mark itself
        // to survive scene loads.
        if (_instance != null && _instance != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            _instance = this;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Enemy" || collision.tag == "BigZombie" || collision.tag == "Dog")
        {
            if (LevelManager.gameMode != LevelManager.GameModes.KidsMode)
            {
                if (GameManager._instance.vibSetting == true)
                {
                    Handheld.Vibrate();
                }
                if (GameManager._instance.lives > 0)
                {
                    GameManager._instance.lives -= 1;
                    GameManager._instance.livesText.text = GameManager._instance.lives.ToString();
                }
            }
        }
        // Runs for every tag, so drop items or anything else touching the trigger are removed as
        // well.
        Destroy(collision.gameObject);
    }
}
