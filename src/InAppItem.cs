/*
 * A store card whose title, description, icon and price IAPManager sets from Inspector data, then
 * overwrites the price with the store's localized string.
 */
using UnityEngine;
using UnityEngine.UI;
public class InAppItem : MonoBehaviour
{
    public Image iconImg;
    public Text quantityText;
    public Text priceText;
    public Text title;
    public Text description;

    

    public void SetValues(string quantity, string price, string title, string description, Sprite img)
    {
        // SetValues writes no text to quantityText.
        priceText.text = price;
        this.title.text = title;
        this.description.text = description;

        iconImg.sprite = img;
    }

    internal void SetLocalPrice(string localizedPriceString)
    {
        priceText.text = localizedPriceString;
    }
}
