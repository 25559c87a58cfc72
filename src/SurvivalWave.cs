/*
 * Serializable survival wave: one enemy prefab, its speed, a count and a spawn rate.
 */
using UnityEngine;

[System.Serializable]
public struct SurvivalWave
{
    public GameObject enemy;
    public float enemySpeed;
    public int amount;
    public float rateToSpawn;
}
