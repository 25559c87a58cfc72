/*
 * Serializable level record holding the waves that WaveSpawner runs for story levels.
 */
using UnityEngine;

[System.Serializable]
public struct LevelData
{
    public Wave[] waves;
}
