/*
 * Measures the seconds since SaveDate last stored the current time under saveLocation, kept in
 * PlayerPrefs as the string form of DateTime.ToBinary.
 */
using System;
using UnityEngine;

public class CooldownTimeManager : MonoBehaviour
{
    DateTime currentDate;
    public string saveLocation;

    public float CheckDate()
    {
        currentDate = System.DateTime.Now;

        // Before any save, a default string is parsed in place of a stored date.
        string tempDate = PlayerPrefs.GetString(saveLocation, "1");
        long tempStartBin = Convert.ToInt64(tempDate);
        DateTime oldDate = DateTime.FromBinary(tempStartBin);

        return (float)currentDate.Subtract(oldDate).TotalSeconds;
    }

    public void SaveDate()
    {
        PlayerPrefs.SetString(saveLocation, System.DateTime.Now.ToBinary().ToString());
    }
}
