/*
 * Serializable theme entry: a name, two sprites and whether the theme is unlocked.
 */
using UnityEngine;

[System.Serializable]
public struct ThemeData
{
    public string themeName;
    public Sprite mainImage;
    public Sprite theme;
    public bool unlocked;
}
