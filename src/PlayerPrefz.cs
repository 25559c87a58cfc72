using System.Linq;
using UnityEngine;

/// <summary>
/// Booleans and int arrays over PlayerPrefs. An int array is kept as one comma-separated string
/// under the key itself, so PlayerPrefs.HasKey on that key tells whether it was saved.
/// </summary>
public static class PlayerPrefz
{
    public static bool GetBool(string key, bool defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
    }

    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public static int[] GetIntArray(string key)
    {
        string saved = PlayerPrefs.GetString(key);
        return saved.Length == 0 ? new int[0] : saved.Split(',').Select(int.Parse).ToArray();
    }

    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        if (!PlayerPrefs.HasKey(key))
        {
            return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
        }
        return GetIntArray(key);
    }

    public static void SetIntArray(string key, int[] values)
    {
        PlayerPrefs.SetString(key, string.Join(",", values));
    }
}
