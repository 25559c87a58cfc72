/*
 * Fills one level-select button from saved level data and sends taps to LevelManager.
 * OnSetLevelData stores the id, scores and star count and paints the earned stars. It ends by
 * setting isUnlocked, whose setter shows or hides the lock image and turns the Button on this
 * GameObject on or off. A tap then calls OnClickLevel, which records this item's id as the chosen
 * level.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelItem : MonoBehaviour
{
    public Text levelNumber;
    public Image[] stars;
    public Sprite[] starsFillEmptySpirtes;
    public GameObject lockImage;
    public int id;
    public int scores;
    public int totalStars;

    public bool _isUnlocked;
    /// <summary>
    /// The setter changes the UI, so this GameObject must also carry a Button component.
    /// </summary>
    public bool isUnlocked
    {
        get
        {
            return _isUnlocked;
        }
        set
        {
            _isUnlocked = value;
            if(_isUnlocked)
            {
                lockImage.SetActive(false);
                GetComponent<Button>().interactable = true;
            }
            else
            {
                lockImage.SetActive(true);
                GetComponent<Button>().interactable = false;
            }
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

    public void OnClickLevel()
    {
        
        LevelManager.Instance.LevelSelection(this);
    }

    public void OnSetLevelData(int id,int scores, int totalStars,bool isUnlocked)
    {
        this.id = id;
        // Ids are zero-based, so id 0 is labelled "1".
        levelNumber.text = (id + 1).ToString();
        this.scores = scores;
        this.totalStars = totalStars;

        // Only counts 1 to 3 change sprites, giving the first totalStars images sprite index 1; a
        // count of 0 or above 3 leaves every star as it was.
        if(this.totalStars == 1)
        {
            stars[0].sprite = starsFillEmptySpirtes[1];
        }
        else if(this.totalStars == 2)
        {
            stars[0].sprite = starsFillEmptySpirtes[1];
            stars[1].sprite = starsFillEmptySpirtes[1];
        }
        else if(this.totalStars == 3)
        {
            stars[0].sprite = starsFillEmptySpirtes[1];
            stars[1].sprite = starsFillEmptySpirtes[1];
            stars[2].sprite = starsFillEmptySpirtes[1];
        }


        this.isUnlocked = isUnlocked;

    }
   
}
