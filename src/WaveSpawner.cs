/*
 * Runs a level's enemy waves from Update. Start picks the wave list, and Update counts down
 * timeBetweenWaves before starting the SpawnWave coroutine, which spawns the wave's amount of
 * enemies and then sets Waiting. While Waiting, EnemyIsAlive polls once per second for objects
 * tagged Enemy; once none remain, WaveCompleted updates the slider, advances nextWave and resets
 * the countdown. Story mode ends in Completed, which starts Success to set the game state after
 * 1.5 s, while survival loops back to the first wave.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class WaveSpawner : MonoBehaviour
{
    /// <summary>
    /// Start overwrites this with the configured story or survival waves.
    /// </summary>
    public Wave[] waves;
    /// <summary>
    /// Index of the next wave to spawn; WaveCompleted advances it, or wraps it to 0 in survival.
    /// </summary>
    public int nextWave;

    public Slider enemyWave;
    public float timeBetweenWaves;
    public float waveCountdown;
    public Transform[] spawnPoints;
    /// <summary>
    /// Counting means waiting out waveCountdown, and Spawning means SpawnWave is running. Waiting
    /// means every enemy has spawned and the code polls for survivors, and Completed means the
    /// story run is finished and no more waves start.
    /// </summary>
    public enum SpawningState
    {
        Spawning,
        Waiting,
        Counting,
        Completed
    };

    public float enemysearchCountdown;
    public SpawningState state = SpawningState.Counting;

    public float spawnAnotherWaveCountdown = 20;
    public bool allWavesCompleted;

    /// <summary>
    /// Completed persists across frames, so this flag lets Update start Success only once.
    /// </summary>
    public bool successCalledOnce = false;

    // Use this for initialization
    void Start()
    {
        // Story mode uses the current level's waves, looked up by levelId; any other mode uses the
        // shared survival list.
        if (LevelManager.gameMode == LevelManager.GameModes.Story)
        {
            waves = Configurations.Instance.levelData[LevelManager.levelId].waves;
        }
        else
        {
            waves = Configurations.Instance.survivalWave;
        }

        waveCountdown = timeBetweenWaves;
    }

    // Update is called once per frame
    void Update()
    {
        // During the pre-game countdown nothing runs: no countdown, no spawning and no completion
        // check.
        if (GameManager._instance.gameStartCountdown > 0f)
        {
            return;
        }

        if (state == SpawningState.Completed && !successCalledOnce && GameManager._instance.gameState != GameManager.GameState.Failed)
        {
            StartCoroutine(Success());
        }

        // While any enemy lives, Update stops here, so waveCountdown stays frozen until the wave
        // is cleared.
        if (state == SpawningState.Waiting)
        {
            if (!EnemyIsAlive())
            {
                // This leaves Waiting with a fresh countdown and falls through, so counting starts
                // in this frame. With timeBetweenWaves at 0, the next wave starts at once unless
                // the state is Completed.
                WaveCompleted();
            }
            else
            {
                return;
            }
        }

        if (waveCountdown <= 0)
        {
            // Here the state is Counting, Spawning or Completed, since Waiting either returned or
            // was left above. This check blocks restarts and any start after a story run ends.
            if (state != SpawningState.Spawning && state != SpawningState.Completed)
            {
                // StartCoroutine runs SpawnWave up to its first yield at once, so the state is
                // already Spawning when the next frame reaches the guard.
                StartCoroutine(SpawnWave(waves[nextWave]));
            }
        }
        else
        {
            waveCountdown -= Time.deltaTime;
        }
    }

    bool EnemyIsAlive()
    {
        // Between searches the method reports enemies as alive, so a cleared wave is noticed up to
        // a second late.
        enemysearchCountdown -= Time.deltaTime;
        if (enemysearchCountdown <= 0f)
        {
            enemysearchCountdown = 1f;
            // FindGameObjectWithTag returns only an active object, so only active objects tagged
            // Enemy keep the wave alive.
            if (GameObject.FindGameObjectWithTag("Enemy") == null)
            {
                // At the last story wave this sets Completed, as WaveCompleted, called right
                // after, also does. For example, 4 waves with nextWave 3 gives 3 + 1 >= 4.
                if (nextWave + 1 >= waves.Length && LevelManager.gameMode == LevelManager.GameModes.Story)
                {
                    state = SpawningState.Completed;
                }
                return false;
            }
        }
        return true;
    }

    IEnumerator SpawnWave(Wave _wave)
    {
        Debug.Log("Spawning Wave: " + _wave.name);
        state = SpawningState.Spawning;

        // With an amount of 0, nothing spawns and the coroutine reaches Waiting within the
        // StartCoroutine call.
        for (int i = 0; i < _wave.amount; i++)
        {
            SpawnEnemy(_wave.enemy, _wave.boySpeed, _wave.enemySpeed, _wave.boy, _wave.enemy2, _wave.enemy2Speed, _wave.bigZombie, _wave.bigZombieSpeed, _wave.tpZombie, _wave.tpZombieSpeed, _wave.girlZombie, _wave.girlZombieSpeed, _wave.dog, _wave.dogSpeed, _wave.cockroach, _wave.cockroachSpeed);
            // A rateToSpawn of 2 gives 0.5 s between spawns. The wait also follows the last enemy,
            // so Waiting starts one gap after it.
            yield return new WaitForSeconds(1f / _wave.rateToSpawn);
        }

        state = SpawningState.Waiting;

        yield break;
    }

    public void WaveCompleted()
    {
        enemyWave.value = nextWave + 1;

        Debug.Log("Wave Completed");

        state = SpawningState.Counting;
        waveCountdown = timeBetweenWaves;

        if (nextWave + 1 >= waves.Length)
        {
            if (LevelManager.gameMode == LevelManager.GameModes.Story)
            {
                // The story ends here; Update starts Success on the next frame, and no further
                // wave spawns.
                state = SpawningState.Completed;
            }
            else
            {
                // Survival restarts from the first wave with the same definitions.
                nextWave = 0;
            }
        }
        else
        {
            nextWave++;
        }
    }

    /// <summary>
    /// Spawns one enemy at a random spawn point. A first roll picks a case, and that case's level
    /// and mode gate, plus a second roll, chooses its special kind or the basic enemy. spawnPoints
    /// must not be empty.
    /// </summary>
    public void SpawnEnemy(GameObject _enemy, float boySpeed, float enemySpeed, GameObject _boy, GameObject _enemy2, float enemy2Speed, GameObject bigZombie, float bigZombieSpeed, GameObject tpZombie, float tpZombieSpeed, GameObject girlZombie, float girlZombieSpeed, GameObject dog, float dogSpeed, GameObject cockroach, float cockroachSpeed)
    {
        // Integer Random.Range excludes its maximum, so the roll is 0 to 7: eight equally likely
        // cases, one per label.
        int randInt = Random.Range(0, 8);

        // Worked case: story levelId 0 fails every gate, the Boy's included, so all eight cases
        // spawn the basic enemy.
        switch (randInt)
        {
            case 2:
                // The roll is an integer from 0 to 99, and the > 30 test passes for 69 of the 100
                // values, so the special kind appears 69% of the time.
                int enemy2Chance = Random.Range(0, 100);
                // levelId + 1 >= 3 means levelId 2 or higher; outside story mode the gate always
                // passes.
                if (LevelManager.levelId + 1 >= 3 || LevelManager.gameMode != LevelManager.GameModes.Story)
                {
                    if (enemy2Chance > 30)
                    {
                        GameObject newEnemy2 = Instantiate(_enemy2, spawnPoints[Random.Range(0, spawnPoints.Length)].position, Quaternion.identity);
                        // Integer Range(0, 3) adds 0, 1 or 2, so an enemy2Speed of 3 gives 3, 4 or
                        // 5.
                        newEnemy2.GetComponent<Enemy>().moveSpeed = enemy2Speed + Random.Range(0, 3);
                        break;
                    }
                    else
                    {
                        GameObject newEnemy = Instantiate(_enemy, spawnPoints[Random.Range(0, spawnPoints.Length)].position, Quaternion.identity);
                        newEnemy.GetComponent<Enemy>().moveSpeed = enemySpeed + Random.Range(0, 3);
                        break;
                    }
                }
                else
                {
                    GameObject newEnemy = Instantiate(_enemy, spawnPoints[Random.Range(0, spawnPoints.Length)].position, Quaternion.identity);
                    newEnemy.GetComponent<Enemy>().moveSpeed = enemySpeed + Random.Range(0, 3);
                    break;
                }
            case 0:
                int bigZombieChance = Random.Range(0, 100);
                // This gate opens from levelId 4 in story, or when the mode is Survival; the other
                // gates instead test for any mode other than Story.
                if (LevelManager.levelId + 1 >= 5 || LevelManager.gameMode == LevelManager.GameModes.Survival)
                {
                    if (bigZombieChance > 30)
                    {
                        GameObject newBigZombie = Instantiate(bigZombie, spawnPoints[Random.Range(0, spawnPoints.Length)].position, Quaternion.identity);
                        // Speed is set through a BigZombie component, which this prefab must
                        // carry.
                        newBigZombie.GetComponent<BigZombie>().moveSpeed = bigZombieSpeed + Random.Range(0, 3);
                        break;
                    }
                    else
                    {
                        GameObject newEnemy = Instantiate(_enemy, spawnPoints[Random.Range(0, spawnPoints.Length)].position, Quaternion.identity);
                        newEnemy.GetComponent<Enemy>().moveSpeed = enemySpeed + Random.Range(0, 3);
                        break;
                    }
                }
                else
                {
                    GameObject newEnemy = Instantiate(_enemy, spawnPoints[Random.Range(0, spawnPoints.Length)].position, Quaternion.identity);
                    newEnemy.GetComponent<Enemy>().moveSpeed = enemySpeed + Random.Range(0, 3);
                    break;
                }
            case 5:
                int girlZombieChance = Random.Range(0, 100);
                // This gate opens latest, together with the tp zombie's: from levelId 7 in story,
                // or in any other mode.
                if (LevelManager.levelId + 1 >= 8 || LevelManager.gameMode != LevelManager.GameModes.Story)
                {
                    if (girlZombieChance > 30)
                    {
                        GameObject newGirlZombie = Instantiate(girlZombie, spawnPoints[Random.Range(0, spawnPoints.Length)].position, Quaternion.identity);
                        newGirlZombie.GetComponent<Enemy>().moveSpeed = girlZombieSpeed + Random.Range(0, 3);
                        break;
                    }
                    else
                    {
                        GameObject newEnemy = Instantiate(_enemy, spawnPoints[Random.Range(0, spawnPoints.Length)].position, Quaternion.identity);
                        newEnemy.GetComponent<Enemy>().moveSpeed = enemySpeed + Random.Range(0, 3);
                        break;
                    }
                }
                else
                {
                    GameObject newEnemy = Instantiate(_enemy, spawnPoints[Random.Range(0, spawnPoints.Length)].position, Quaternion.identity);
                    newEnemy.GetComponent<Enemy>().moveSpeed = enemySpeed + Random.Range(0, 3);
                    break;
                }
            case 6:
                int dogChance = Random.Range(0, 100);
                // Same gate as enemy2 and the cockroach: levelId 2 or higher, or any mode other
                // than Story.
                if (LevelManager.levelId + 1 >= 3 || LevelManager.gameMode != LevelManager.GameModes.Story)
                {
                    if (dogChance > 30)
                    {
                        GameObject newDog = Instantiate(dog, spawnPoints[Random.Range(0, spawnPoints.Length)].position, Quaternion.identity);
                        newDog.GetComponent<Dog>().moveSpeed = dogSpeed + Random.Range(0, 3);
                        break;
                    }
                    else
                    {
                        GameObject newEnemy = Instantiate(_enemy, spawnPoints[Random.Range(0, spawnPoints.Length)].position, Quaternion.identity);
                        newEnemy.GetComponent<Enemy>().moveSpeed = enemySpeed + Random.Range(0, 3);
                        break;
                    }
                }
                else
                {
                    GameObject newEnemy = Instantiate(_enemy, spawnPoints[Random.Range(0, spawnPoints.Length)].position, Quaternion.identity);
                    newEnemy.GetComponent<Enemy>().moveSpeed = enemySpeed + Random.Range(0, 3);
                    break;
                }
            case 1:
                int tpZombieChance = Random.Range(0, 100);
                if (LevelManager.levelId + 1 >= 8 || LevelManager.gameMode != LevelManager.GameModes.Story)
                {
                    if (tpZombieChance > 30)
                    {
                        GameObject newTpZombie = Instantiate(tpZombie, spawnPoints[Random.Range(0, spawnPoints.Length)].position, Quaternion.identity);
                        newTpZombie.GetComponent<Enemy>().moveSpeed = tpZombieSpeed + Random.Range(0, 3);
                        break;
                    }
                    else
                    {
                        GameObject newEnemy = Instantiate(_enemy, spawnPoints[Random.Range(0, spawnPoints.Length)].position, Quaternion.identity);
                        newEnemy.GetComponent<Enemy>().moveSpeed = enemySpeed + Random.Range(0, 3);
                        break;
                    }
                }
                else
                {
                    GameObject newEnemy = Instantiate(_enemy, spawnPoints[Random.Range(0, spawnPoints.Length)].position, Quaternion.identity);
                    newEnemy.GetComponent<Enemy>().moveSpeed = enemySpeed + Random.Range(0, 3);
                    break;
                }
            // This is the only case with neither a gate nor a roll, so on average at least one
            // spawn in eight is a basic enemy.
            case 3:
                GameObject newBasicEnemy = Instantiate(_enemy, spawnPoints[Random.Range(0, spawnPoints.Length)].position, Quaternion.identity);
                newBasicEnemy.GetComponent<Enemy>().moveSpeed = enemySpeed + Random.Range(0, 3);
                break;
            case 4:
                // This gate checks only the level, never the game mode. Like the big zombie and
                // the dog, the Boy takes its speed through its own component.
                if (LevelManager.levelId + 1 >= 2)
                {
                    GameObject newBoy = Instantiate(_boy, spawnPoints[Random.Range(0, spawnPoints.Length)].position, Quaternion.identity);
                    newBoy.GetComponent<Boy>().moveSpeed = boySpeed + Random.Range(0, 3);
                    break;
                }
                else
                {
                    GameObject newEnemy = Instantiate(_enemy, spawnPoints[Random.Range(0, spawnPoints.Length)].position, Quaternion.identity);
                    newEnemy.GetComponent<Enemy>().moveSpeed = enemySpeed + Random.Range(0, 3);
                    break;
                }
            case 7:
                int cockroachChance = Random.Range(0, 100);
                if (LevelManager.levelId + 1 >= 3 || LevelManager.gameMode != LevelManager.GameModes.Story)
                {
                    if (cockroachChance > 30)
                    {
                        GameObject newCockroach = Instantiate(cockroach, spawnPoints[Random.Range(0, spawnPoints.Length)].position, Quaternion.identity);
                        newCockroach.GetComponent<Enemy>().moveSpeed = cockroachSpeed + Random.Range(0, 3);
                        break;
                    }
                    else
                    {
                        GameObject newEnemy = Instantiate(_enemy, spawnPoints[Random.Range(0, spawnPoints.Length)].position, Quaternion.identity);
                        newEnemy.GetComponent<Enemy>().moveSpeed = enemySpeed + Random.Range(0, 3);
                        break;
                    }
                }
                else
                {
                    GameObject newEnemy = Instantiate(_enemy, spawnPoints[Random.Range(0, spawnPoints.Length)].position, Quaternion.identity);
                    newEnemy.GetComponent<Enemy>().moveSpeed = enemySpeed + Random.Range(0, 3);
                    break;
                }
        }
    }

    IEnumerator Success()
    {
        // Set before the first yield, so Update sees it on the next frame and does not start
        // another Success.
        successCalledOnce = true;
        yield return new WaitForSeconds(1.5f);
        GameManager._instance.gameState = GameManager.GameState.Success;
    }
}
