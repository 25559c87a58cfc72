/*
 * Serializable wave definition for WaveSpawner: a prefab and base speed for each enemy kind, plus
 * a spawn count and a spawn rate.
 */
using UnityEngine;

[System.Serializable]
public struct Wave
{
    public string name;
    public GameObject enemy;
    public float enemySpeed;
    public GameObject enemy2;
    public float enemy2Speed;
    public GameObject bigZombie;
    public float bigZombieSpeed;
    public GameObject tpZombie;
    public float tpZombieSpeed;
    public GameObject girlZombie;
    public float girlZombieSpeed;
    public GameObject boy;
    public float boySpeed;
    public GameObject dog;
    public float dogSpeed;
    public GameObject cockroach;
    public float cockroachSpeed;
    public int amount;
    /// <summary>
    /// Enemies per second; a value of 4 gives a 0.25 s gap in SpawnWave.
    /// </summary>
    public float rateToSpawn;
}
