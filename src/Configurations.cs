/*
 * Holds the game's tuning data as a ScriptableObject asset, along with the PlayerPrefs key names
 * used to save progress and settings. The Instance property loads the asset named GameConfigs from
 * a Resources folder on first use and caches it for every later call.
 */
using UnityEngine;

public class Configurations : ScriptableObject
{
    /// <summary>
    /// Keys containing {0} are templates; the caller fills the slot, such as a level number, to get
    /// a separate key for each item.
    /// </summary>
    public const string SPECIAL_POWERUP_AMOUNT = "{0}_AMOUNT";
    /// <summary>
    /// These values are the saved key text itself; AdReward and BigZombie write the same keys as
    /// literals, so changing a value here alone would split the data across two keys.
    /// </summary>
    public const string PLAYER_BRAINS = "PLAYER_BRAINS";
    public const string LEVEL_SCORES = "LEVEL_{0}_SCORES";
    public const string LEVEL_TOTALSTARS = "LEVEL_{0}_TOTALSTARS";
    public const string LEVEL_UNLOCKED = "LEVEL_{0}_UNLOCKED";
    public const string VIBRATION_SETTING = "VIBERATION_SETTING";
    public const string MUSIC_SETTING = "MUSIC_SETTING";
    public const string SOUND_SETTING = "SOUND_SETTING";
    public const string ACHIEVEMENT_UNLOCKED = "ACHIEVEMENT_{0}";
    public const string ZOMBIES_PURPLE_KILLED = "ZOMBIES_KILLED_PURPLE";
    public const string DIGGER_ZOMBIES_KILLED = "DIGGER_ZOMBIES_KILLED";
    public const string DOG_ZOMBIES_KILLED = "DOG_ZOMBIES_KILLED";
    public const string BIG_ZOMBIES_KILLED = "BIG_ZOMBIES_KILLED";
    public const string TP_ZOMBIES_KILLED = "TP_ZOMBIES_KILLED";
    public const string GIRL_ZOMBIES_KILLED = "GIRL_ZOMBIES_KILLED";
    public const string BABY_ZOMBIES_KILLED = "BABY_ZOMBIES_KILLED";
    public const string BOMBS_USED = "BOMBS_USED";
    public const string MEAT_USED = "MEAT_USED";
    public const string ELECTRIC_USED = "ELECTRIC_USED";
    public const string SURVIVAL_HIGHSCORES = "SURVIVAL_HIGHSCORES";
    public const string TIMERUSH_HIGHSCORE = "TIMERUSH_HIGHSCORES";

    public const string GOOGLEPLAY_SIGNIN = "GOOGELEPLAY_SIGNIN_INFO";
    public const string THEME_UNLOCKED = "THEME_{0}_UNLOCKED";
    public const string KIDS_MODE = "KIDS_MODE_UNLOCKED";

    public const string X2_SCORES = "X2_SCORES";
    public const string X3_SCORES = "X3_SCORES";
    public const string X5_SCORES = "X5_SCORES";

    public const string LIVES_1 = "LIVES_1";
    public const string LIVES_2 = "LIVES_2";
    public const string LIVES_3 = "LIVES_3";
    public const string LIVES_5 = "LIVES_5";


    public SpecialPowerups[] specialPowerups;
    /// <summary>
    /// Starting brain count; AdReward uses it as the default when no brain total has been saved
    /// yet.
    /// </summary>
    public int brainsGivenAtStart;

    public LevelData[] levelData;
    public Achievement[] achievements;
    public Wave[] survivalWave;
    public ThemeData[] themes;
    public LeaderboardIDs l_Ids;

    private const string assetDataPath = "Assets/Smasher/Prefabs/Resources/";
    private const string assetName = "GameConfigs";
    private const string assetExt = ".asset";

    private static Configurations instance;

    public static Configurations Instance
    {
        get
        {
            if (instance == null)
            {
                // Resources.Load looks the asset up by name without its extension, so it must stay
                // named GameConfigs.
                instance = Resources.Load(assetName) as Configurations;
                // A missing asset yields a blank instance whose arrays are null and whose numbers
                // are zero, and that instance is cached and served from then on.
                if (instance == null)
                {
                    // If not found, create an in-memory instance.
                    instance = ScriptableObject.CreateInstance<Configurations>();
                }
            }
            return instance;
        }
    }

    public static void DirtyEditor()
    {
    }
}
