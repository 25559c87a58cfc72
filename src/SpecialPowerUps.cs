/*
 * Serializable special power-up entry: name, image, description, cost, bundle size and purchase
 * counters.
 */
using UnityEngine;

[System.Serializable]
public struct SpecialPowerups
{
    public string name;
    public Sprite image;
    public int amountBoughtAtOnce;
    public int cost;
    public string description;
    public int alreadyGiven;
    public int maxToBeBought;
}
