/*
 * Inspector-editable record pairing a named audio clip with a volume limited to 0 to 1.
 */
using System;
using UnityEngine;

[Serializable]
public class Sound 
{
    public string name;
    public AudioClip clip;
    [Range(0f, 1f)]
    public float volume;

}
