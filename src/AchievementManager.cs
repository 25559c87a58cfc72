/*
 * Unlocks achievements by index when a saved counter reaches the required amount. Start loads four
 * counters from PlayerPrefs. ZombiesKilled checks entries 0–2 against big-zombie kills, and
 * PowerUsed checks entries 4 and 6 against the total of the three power counters.
 * AchievementUnlocked stores a flag per index and reports progress only the first time.
 */
using UnityEngine;

/// <summary>
/// Scene singleton that counts big-zombie kills and power uses and unlocks each achievement of
/// Configurations.Instance.achievements once, saving it and reporting it to Play Games.
/// </summary>
public class AchievementManager : MonoBehaviour
{
    public static AchievementManager _instance = null;

    public int bigZombiesKilled;
    public int electricUsed;
    public int bombUsed;
    public int meatUsed;

    // Indices into Configurations.Instance.achievements.
    static readonly int[] bigZombieAchievements = { 0, 1, 2 };
    static readonly int[] powerAchievements = { 4, 6 };

    void Awake()
    {
        // A later duplicate destroys its own object, so the first instance stays as _instance.
        if (_instance != null && _instance != this)
        {
            Destroy(gameObject);
            return;
        }
        _instance = this;
    }

    void Start()
    {
        bigZombiesKilled = PlayerPrefs.GetInt(Configurations.BIG_ZOMBIES_KILLED);
        electricUsed = PlayerPrefs.GetInt(Configurations.ELECTRIC_USED);
        bombUsed = PlayerPrefs.GetInt(Configurations.BOMBS_USED);
        meatUsed = PlayerPrefs.GetInt(Configurations.MEAT_USED);
    }

    public void AchievementUnlocked(int i)
    {
        // The key includes the index, so each achievement has its own saved flag. Once the flag is
        // set, repeat calls return before reporting.
        string key = string.Format(Configurations.ACHIEVEMENT_UNLOCKED, i);
        if (PlayerPrefz.GetBool(key, false))
        {
            return;
        }
        PlayerPrefz.SetBool(key, true);
        Social.ReportProgress(Configurations.Instance.achievements[i].title, 100, (bool success) => { });
    }

    public void ZombiesKilled()
    {
        foreach (int i in bigZombieAchievements)
        {
            if (bigZombiesKilled >= Configurations.Instance.achievements[i].requiredAmount)
            {
                AchievementUnlocked(i);
            }
        }
    }

    public void PowerUsed()
    {
        foreach (int i in powerAchievements)
        {
            // With 3 thunder, 4 bomb and 3 meat uses the total is 10, which meets entry 4 (10) but
            // not entry 6 (50).
            if (electricUsed + bombUsed + meatUsed >= Configurations.Instance.achievements[i].requiredAmount)
            {
                AchievementUnlocked(i);
            }
        }
    }
}
