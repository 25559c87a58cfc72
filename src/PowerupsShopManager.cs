/*
 * Runs a powerup shop where powerups are bought with brains, and both balances are kept in
 * PlayerPrefs. Start fills each child SpecialPowerItem from
 * Configurations.Instance.specialPowerups by index, then loads the brains balance and the counts
 * for the first three powerups. Saved values fall back to configured defaults until a key exists.
 * BuyPowerup checks the stored count against the limit, then the price, and writes both new values
 * back under the same keys.
 */
using UnityEngine;
using UnityEngine.UI;
public class PowerupsShopManager : MonoBehaviour
{
    public SpecialPowerItem[] specialPowerItems;
    public static PowerupsShopManager Instance;
    public int powerupSelected;
    public int meatlureAmount, bombAmount, thunderAmount;
    
    public int brainsAmount;
    
    public Text meatAmountTxt, bombAmountTxt, thunderAmountTxt;
    public Text brainsAmountTxt, popDisplayText;

    public GameObject popupDisplay;
    
    public void Awake()
    {
        Instance = this;
        
    }
    void Start()
    {
        specialPowerItems = GetComponentsInChildren<SpecialPowerItem>();

        
        
        // Child order must match configuration order, and the configuration needs at least as many
        // entries as there are children.
        for(int i=0;i<specialPowerItems.Length;i++)
        {
            specialPowerItems[i].ShowPowerupDetails(i,Configurations.Instance.specialPowerups[i].name,Configurations.Instance.specialPowerups[i].description,Configurations.Instance.specialPowerups[i].amountBoughtAtOnce,Configurations.Instance.specialPowerups[i].cost,Configurations.Instance.specialPowerups[i].image);
        }
        
        
        // brainsGivenAtStart is used only until a purchase saves PLAYER_BRAINS.
        brainsAmount=PlayerPrefs.GetInt("PLAYER_BRAINS",Configurations.Instance.brainsGivenAtStart);
        brainsAmountTxt.text="x"+brainsAmount.ToString();
        
        // Indices 0, 1 and 2 are bound to these three fields, each saved under the powerup name
        // plus "_AMOUNT".
        meatlureAmount=PlayerPrefs.GetInt(string.Format("{0}_AMOUNT",Configurations.Instance.specialPowerups[0].name),Configurations.Instance.specialPowerups[0].alreadyGiven);
        bombAmount=PlayerPrefs.GetInt(string.Format("{0}_AMOUNT",Configurations.Instance.specialPowerups[1].name),Configurations.Instance.specialPowerups[1].alreadyGiven);
        thunderAmount=PlayerPrefs.GetInt(string.Format("{0}_AMOUNT",Configurations.Instance.specialPowerups[2].name),Configurations.Instance.specialPowerups[2].alreadyGiven);
        
        
        
        
        meatAmountTxt.text=meatlureAmount.ToString()+"/"+Configurations.Instance.specialPowerups[0].maxToBeBought;
        bombAmountTxt.text=bombAmount.ToString()+"/"+Configurations.Instance.specialPowerups[1].maxToBeBought;
        thunderAmountTxt.text=thunderAmount.ToString()+"/"+Configurations.Instance.specialPowerups[2].maxToBeBought;


    }

    /// <summary>
    /// Rereads the balance each time the shop is shown, so brains changed elsewhere are displayed.
    /// </summary>
    void OnEnable()
    {

        brainsAmount=PlayerPrefs.GetInt("PLAYER_BRAINS",Configurations.Instance.brainsGivenAtStart);
        brainsAmountTxt.text="x"+brainsAmount.ToString();
       
    }
    // Update is called once per frame
    void Update()
    {
        
    }

    public void BuyPowerup(SpecialPowerItem specialpowerItem)
    {
        powerupSelected=specialpowerItem.id;
        int powerPrice=Configurations.Instance.specialPowerups[powerupSelected].cost;
        // The count is read from PlayerPrefs, not from the cached fields, which BuyPowerup does
        // not update.
        int currentAmount=PlayerPrefs.GetInt(string.Format("{0}_AMOUNT",Configurations.Instance.specialPowerups[powerupSelected].name),Configurations.Instance.specialPowerups[powerupSelected].alreadyGiven);
        if(currentAmount<Configurations.Instance.specialPowerups[powerupSelected].maxToBeBought)
        {
                // An equal price is accepted: with 10 brains and a cost of 10, the balance becomes
                // 0.
                if(powerPrice <= brainsAmount)
                {
                    // The batch size comes from the item itself, while the price comes from the
                    // configuration.
                    currentAmount=currentAmount+specialpowerItem.amountBoughtAtOnce;
                    brainsAmount=brainsAmount-powerPrice;
                    specialpowerItem.powerupAmountTxt.text=currentAmount.ToString()+"/"+Configurations.Instance.specialPowerups[powerupSelected].maxToBeBought;
                    brainsAmountTxt.text="x"+brainsAmount.ToString();
                    // The balance and the count are written together, so the brains spent and the
                    // powerups gained are stored as a pair.
                    PlayerPrefs.SetInt("PLAYER_BRAINS",brainsAmount);
                    PlayerPrefs.SetInt(string.Format("{0}_AMOUNT",Configurations.Instance.specialPowerups[powerupSelected].name),currentAmount);
                }
                else
                {
                    // Both refusals share one popup, and only its text changes.
                    popDisplayText.text="Not enough brains";
                    popupDisplay.SetActive(true);
                    Debug.Log($"Not enough brains");
                }
        }
        else
        {
            popDisplayText.text="You have reached max limit of this powerup";
            popupDisplay.SetActive(true);
            Debug.Log($"You have reached max limit of this powerup");
        }
    }

}
