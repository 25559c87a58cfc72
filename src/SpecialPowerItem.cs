/*
 * Shop entry view: ShowPowerupDetails fills its name, description and sprite and stores the id,
 * cost and amountBoughtAtOnce. The buy button then hands this whole item to
 * PowerupsShopManager.Instance.BuyPowerup.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpecialPowerItem : MonoBehaviour
{
    public Text powerupName;
    public Text description;
    public Text amountBoughtAtOnceTxt;
    public Text costTxt;
    public Text powerupAmountTxt;
    public int amountBoughtAtOnce;
    public int cost;
    public int id;
    public Image spriteImage;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Only name, description and sprite reach the UI here; amountBoughtAtOnceTxt, costTxt and
    /// powerupAmountTxt are left unchanged.
    /// </summary>
    public void ShowPowerupDetails(int id, string name, string description, int amountBoughtAtOnce, int cost, Sprite image)
    {
        this.id = id;
        this.powerupName.text = name;
        this.description.text = description;
        this.amountBoughtAtOnce = amountBoughtAtOnce;
        this.cost = cost;
        this.spriteImage.sprite = image;
    }

    public void BuyPowerupOnClick()
    {
        // The manager receives the item itself, so it sees whatever ShowPowerupDetails last
        // stored.
        PowerupsShopManager.Instance.BuyPowerup(this);
    }
}
