using System;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests : GameTest
{
    static GameManager Manager { get { return GameManager._instance; } }

    /// <summary>
    /// T must have a public float field named moveSpeed; otherwise GetField gives null or SetValue
    /// throws. The default speed of 0 keeps the walker where it spawned, so a later tap at the same
    /// point lands on it.
    /// </summary>
    static T Walker<T>(string prefab, float x, float y, float speed = 0f) where T : MonoBehaviour
    {
        GameObject go = Spawn(prefab, x, y);
        var field = typeof(T).GetField("moveSpeed");
        field.SetValue(go.GetComponent<T>(), speed);
        return go.GetComponent<T>();
    }

    [Fact]
    public void GameStartAppliesAndClearsTheSpinPrizesThenCountsDown()
    {
        PlayerPrefz.SetBool("X3_SCORES", true);
        PlayerPrefz.SetBool("LIVES_2", true);
        Menu();
        Play("click Play", "wait 0.1");
        Assert.Equal(GameManager.GameState.Counting, Manager.gameState);
        Assert.True(Shown("Countdown"));
        Assert.Equal(3, Manager.comboMultiplier);
        // Five lives: the three a plain game starts with (as the retry test below shows) plus the
        // two from LIVES_2.
        Assert.Equal("5", TextOf("Lives"));
        // Reading with a default of true means this passes only if both prizes are saved as false,
        // not merely absent.
        Assert.False(PlayerPrefz.GetBool("X3_SCORES", true) || PlayerPrefz.GetBool("LIVES_2", true));
        Assert.Equal("GraveyardBackground", Find("Background").GetComponent<SpriteRenderer>().sprite.name);
        Play("wait 3");
        Assert.Equal(GameManager.GameState.Running, Manager.gameState);
        Assert.False(Shown("Countdown"));
    }

    [Fact]
    public void StoryWavesPlayInTurnUntilTheLevelIsCleared()
    {
        Game(waves: true);
        Play("wait 3.5");
        Assert.Contains("Spawning Wave: Wave 1", output.ToString());
        // Clears every enemy once a second so none can reach the bottom and cost lives, for at
        // most 60 seconds, until the level reports success.
        for (int i = 0; i < 60 && Manager.gameState != GameManager.GameState.Success; i++)
        {
            Assert.All(GameObject.FindGameObjectsWithTag("Enemy"), e => Assert.StartsWith("Zombie", e.name));
            foreach (GameObject e in GameObject.FindGameObjectsWithTag("Enemy")) UnityEngine.Object.Destroy(e);
            Play("wait 1");
        }
        Assert.Contains("Spawning Wave: Wave 2", output.ToString());
        Assert.Equal(2f, Manager.waveSpawner.enemyWave.value);
        Assert.Equal("LEVEL 1 Completed", TextOf("LevelText"));
    }

    [Fact]
    public void LaterLevelsSpawnEveryTypeAtTheWaveSpeed()
    {
        Game();
        LevelManager.levelId = 9;
        Wave w = Configurations.Instance.levelData[9].waves[0];
        // With the seed fixed at 7, 200 spawns from level 9's first wave are expected to include
        // every one of the eight listed types.
        for (int i = 0; i < 200; i++)
        {
            Manager.waveSpawner.SpawnEnemy(w.enemy, w.boySpeed, w.enemySpeed, w.boy, w.enemy2, w.enemy2Speed, w.bigZombie, w.bigZombieSpeed, w.tpZombie, w.tpZombieSpeed, w.girlZombie, w.girlZombieSpeed, w.dog, w.dogSpeed, w.cockroach, w.cockroachSpeed);
        }
        string[] names = Engine.Scene().Select(g => g.name).Distinct().ToArray();
        foreach (string type in new[] { "Zombie", "RoundAnt", "BigZombie", "Teleporter", "WomenZombie", "Boy", "Dog", "GiantAnt" })
        {
            Assert.Contains(type + "(Clone)", names);
        }
        // Objects without the component give null and are filtered out, so only the spawned big
        // zombies and dogs are checked against their speed ranges.
        Assert.All(Engine.Scene().Select(g => g.GetComponent<BigZombie>()).Where(z => z != null), z => Assert.InRange(z.moveSpeed, 0.3f, 2.3f));
        Assert.All(Engine.Scene().Select(g => g.GetComponent<Dog>()).Where(d => d != null), d => Assert.InRange(d.moveSpeed, 0.5f, 2.5f));
    }

    [Fact]
    public void TapsSmashWalkersByTheirKind()
    {
        // With the X2_SCORES prize saved, the single zombie smash is expected to score 20.
        PlayerPrefz.SetBool("X2_SCORES", true);
        Game();
        Enemy zombie = Walker<Enemy>("Zombie", 0, 0);
        Play("wait 0.1", "tap 0 0");
        Assert.True(zombie.smashed);
        Assert.Equal(20, Manager.scores);
        Assert.Contains("Death", zombie.animator.triggers);
        Play("wait 5");
        // A destroyed object compares equal to null through the stub's overloaded ==, so this
        // checks that the zombie was removed within 5 s.
        Assert.True(zombie == null);

        Enemy round = Walker<Enemy>("RoundAnt", 1, 0);
        Play("wait 0.1", "tap 1 0");
        // A round ant needs two taps: the first only sets it walking and the second smashes it. A
        // giant ant below needs three.
        Assert.True(round.roundAntWalking);
        Assert.False(round.smashed);
        Play("tap 1 0");
        Assert.True(round.smashed);

        Enemy giant = Walker<Enemy>("GiantAnt", -1, 0);
        Play("wait 0.1", "tap -1 0", "tap -1 0");
        Assert.False(giant.smashed);
        Play("tap -1 0");
        Assert.True(giant.smashed);
    }

    [Fact]
    public void DiggersGoUnderAndTeleportersJumpLanes()
    {
        Game();
        Enemy digger = Walker<Enemy>("Digger", 0, 2);
        Play("wait 0.1");
        digger.ZombieDig();
        Assert.False(digger.zomBieCollider.enabled);
        Play("wait 1.6");
        Assert.True(digger.zomBieCollider.enabled);
        Enemy teleporter = Walker<Enemy>("Teleporter", 0, 0);
        Play("wait 8.5");
        Assert.Contains("Teleport", teleporter.animator.triggers);
        // After teleporting, its x must sit exactly on one of these two values, not between them.
        Assert.Contains(teleporter.transform.position.x, new[] { -2.5f, 2.5f });
    }

    [Fact]
    public void TappingABoyFailsTheGame()
    {
        Game();
        Boy boy = Walker<Boy>("Boy", 0, 0);
        Play("wait 0.1", "tap 0 0", "wait 0.1");
        Assert.True(boy.smashed);
        Assert.Contains("The phone vibrates", output.ToString());
        Assert.Equal(GameManager.GameState.Failed, Manager.gameState);
        Assert.True(Shown("GameOverPanel"));
    }

    [Fact]
    public void HeldBigZombieStandsStillAndBurstsAfterItsTime()
    {
        Game();
        BigZombie big = Walker<BigZombie>("BigZombie", 0, 1, 1f);
        Play("wait 0.1");
        float y = big.transform.position.y;
        // Press holds the pointer at the big zombie's current height. Over the 1.5 s hold it is
        // expected not to move (to three decimals), though its speed is 1.
        Engine.Press(new Vector3(0, y));
        Engine.Run(1.5f);
        Assert.Equal(y, big.transform.position.y, 3);
        // The expected values fit a countdown from 2 while held: about 2 − 1.5 = 0.5 after this
        // hold, and 2 again once released.
        Assert.InRange(big.timePressed, 0.4f, 0.6f);
        Engine.Release();
        Engine.Frame();
        Assert.False(big.smashed);
        Assert.Equal(2f, big.timePressed);
        y = big.transform.position.y;
        Play($"hold 0 {y} 2.1");
        Assert.True(big.smashed);
        Assert.Equal(1, PlayerPrefs.GetInt("BIG_ZOMBIES_KILLED"));
        Assert.Equal(1, AchievementManager._instance.bigZombiesKilled);
    }

    [Fact]
    public void DogsSurgeAndThunderKillsThem()
    {
        Game();
        Dog dog = Walker<Dog>("Dog", 0, 2, 0.5f);
        bool surged = false;
        // Frames are stepped one by one so that the brief surge to 10 is seen at whichever frame
        // it happens. By the 160th frame it is expected back at 1.
        for (int i = 0; i < 160; i++)
        {
            Engine.Frame();
            surged |= dog.speedSurge == 10f;
        }
        Assert.True(surged);
        Assert.Equal(1f, dog.speedSurge);
        Play("click Thunder", "wait 0.1");
        Assert.True(dog.smashed);
        Assert.Equal(20, Manager.scores);
        Play("wait 1");
        Assert.True(dog == null);
    }

    [Fact]
    public void WalkersReachingTheBottomCostLivesUntilTheStoryFails()
    {
        PlayerPrefz.SetBool("VIBERATION_SETTING", false);
        Game();
        Walker<Enemy>("Zombie", 0, -4.3f, 1f);
        Walker<Dog>("Dog", 1, -4.3f, 1f);
        Play("wait 0.5");
        // Both walkers start just above the bottom at speed 1, and each is expected to cost one
        // life within 0.5 s, taking three lives to one.
        Assert.Equal(1, Manager.lives);
        // VIBERATION_SETTING was saved as false, so losing lives prints no vibrate line.
        Assert.DoesNotContain("The phone vibrates", output.ToString());
        Walker<Enemy>("Zombie", 3.8f, 0);
        Play("wait 0.1");
        Assert.Equal(0, Manager.lives);
        Walker<BigZombie>("BigZombie", 0, -4.3f, 1f);
        Play("wait 0.5");
        Assert.Equal(0, Manager.lives);
        Assert.Equal(GameManager.GameState.Failed, Manager.gameState);
    }

    [Fact]
    public void DropItemsGiveScoreAndLives()
    {
        Game();
        Spawn("Bonus25Item", 1, 0);
        Play("wait 0.1", "tap 1 0");
        Assert.Equal(25, Manager.scores);
        Spawn("LifeItem", -1, 0);
        Play("wait 0.1", "tap -1 0");
        // A life item is expected not to raise lives past 3: at 3 it stays 3, and from 2 it goes
        // to 3.
        Assert.Equal(3, Manager.lives);
        Manager.lives = 2;
        Spawn("LifeItem", -1, 2);
        Play("wait 0.1", "tap -1 2");
        Assert.Equal(3, Manager.lives);
        Assert.Equal("3", TextOf("Lives"));
    }

    [Fact]
    public void TurretChargesAreCollectedAndSpentOnShooting()
    {
        Game();
        Spawn("TurretItem", 1, 1);
        // Two taps on the turret item, 0.1 s apart, are expected to yield exactly one charge of
        // one of the three kinds, whichever kind it gave.
        Play("wait 0.1", "tap 1 1", "wait 0.1", "tap 1 1");
        TurretManager tm = TurretManager._instance;
        Assert.Equal(1, tm.normalTurretAmt + tm.electricTurretAmt + tm.canonTurretAmt);
        tm.normalTurretAmt = 1;
        Enemy target = Walker<Enemy>("Zombie", -3f, 0);
        Play("click StartNormalTurret");
        Assert.Equal(0, tm.normalTurretAmt);
        Assert.True(tm.normalTurret.turretActive);
        Play("wait 2.5");
        Assert.True(target.smashed);
        Assert.InRange(tm.normalTurret.cooldownImage.fillAmount, 0.2f, 0.3f);
        Play("wait 8");
        Assert.False(tm.normalTurret.turretActive);

        tm.canonTurretAmt = 1;
        BigZombie big = Walker<BigZombie>("BigZombie", 2f, 0f);
        Play("click StartCanonTurret", "wait 2.5");
        Assert.True(big.smashed);
    }

    [Fact]
    public void SpecialAttacksUseSavedChargesAndHitTheirTargets()
    {
        Game();
        Enemy near = Walker<Enemy>("Zombie", 1, 1, 1f);
        Enemy far = Walker<Enemy>("Zombie", 0, 6f);
        BigZombie big = Walker<BigZombie>("BigZombie", -2, 2);
        Play("wait 0.1", "click MeatLure", "wait 0.1");
        Assert.True(near.foodAvailable);
        // The lure cuts the zombie's speed from 1 to a third.
        Assert.Equal(1f / 3, near.speed, 3);
        Assert.Equal(1, PlayerPrefs.GetInt("MeatLure_AMOUNT"));
        // A second lure about 2.1 s after the first is expected to keep food available 4.2 s after
        // the first click, and to leave none 1.1 s after that.
        Play("wait 2", "click MeatLure", "wait 2");
        Assert.True(near.foodAvailable);
        Play("wait 1.1");
        Assert.False(near.foodAvailable);
        Play("click Bomb");
        Assert.True(near.smashed && big.smashed);
        Assert.False(far.smashed);
        Assert.Equal(60, Manager.scores);
        Assert.False(Find("Bomb") != null && Find("Bomb").GetComponent<Button>().interactable);
        Play("wait 1.1");
        Assert.False(Find("Bomb").GetComponent<Button>().interactable);
        // The -1 default tells a saved zero apart from a missing key, so the spent bomb charge
        // must be stored.
        Assert.Equal(0, PlayerPrefs.GetInt("Bomb_AMOUNT", -1));
        Play("click Thunder", "wait 0.1");
        Assert.False(Shown("Thunder"));
        Assert.True(Shown("ThunderStrike"));
        Play("wait 3");
        Assert.False(Shown("ThunderStrike"));
        Assert.False(Find("Thunder").GetComponent<Button>().interactable);
    }

    [Fact]
    public void AchievementsUnlockOnceAndAreReported()
    {
        PlayerPrefs.SetInt("ELECTRIC_USED", 9);
        Game();
        PlayGamesPlatform.Instance.achievements.Clear();
        Play("click Bomb");
        // With ELECTRIC_USED saved as 9 beforehand, one bomb is expected to unlock achievements 7
        // and 4 and report each at full progress of 100, but not to unlock 6.
        Assert.True(PlayerPrefz.GetBool("ACHIEVEMENT_7", false));
        Assert.True(PlayerPrefz.GetBool("ACHIEVEMENT_4", false));
        Assert.False(PlayerPrefz.GetBool("ACHIEVEMENT_6", false));
        Assert.Equal(100, PlayGamesPlatform.Instance.achievements["Bombardier"]);
        Assert.Equal(100, PlayGamesPlatform.Instance.achievements["Power user"]);
        PlayGamesPlatform.Instance.achievements.Clear();
        AchievementManager._instance.AchievementUnlocked(7);
        Assert.Empty(PlayGamesPlatform.Instance.achievements);
    }

    [Fact]
    public void FailingSavesTheScoreAndShowsGameOver()
    {
        PlayerPrefz.SetIntArray("SURVIVAL_HIGHSCORES", new[] { 100, 50, 0, 0, 0, 0, 0, 0, 0, 0 });
        Game();
        Manager.scores = 70;
        Manager.lives = 0;
        Play("wait 0.1");
        // 70 goes into the saved list in descending order, between 100 and 50, and the last 0
        // drops off so that ten scores remain.
        Assert.Equal(new[] { 100, 70, 50, 0, 0, 0, 0, 0, 0, 0 }, PlayerPrefz.GetIntArray("SURVIVAL_HIGHSCORES"));
        Assert.Equal(70, PlayGamesPlatform.Instance.scores["YOUR_SURVIVAL_LEADERBOARD_ID"]);
        Assert.Equal("70", TextOf("GameOverScore"));
        Assert.Equal("100", TextOf("GameOverBest"));
        Assert.False(PlayerPrefs.HasKey("PLAYER_BRAINS"));
        Play("click RetryLevel", "wait 3.1");
        Assert.Equal(3, Manager.lives);
        Manager.scores = 150;
        Manager.lives = 0;
        Play("wait 0.1");
        // No brains are given for 70, but a score of 150 is expected to give between 6 and 8.
        Assert.InRange(PlayerPrefs.GetInt("PLAYER_BRAINS"), 6, 8);
        Assert.Equal("150", TextOf("GameOverBest"));
        Play("click LoadMenu");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void ClearingALevelCountsTheScoreUpAndGoesOn()
    {
        Game();
        Manager.scores = 100;
        Manager.gameState = GameManager.GameState.Success;
        Play("wait 0.04");
        Assert.Equal("LEVEL 1 Completed", TextOf("LevelText"));
        // The level score is counted up on screen: 20 after 0.04 s, and the full 100 after 0.2 s
        // more.
        Assert.Equal("20", TextOf("ScoreCounter"));
        Play("wait 0.2");
        Assert.Equal("100", TextOf("ScoreCounter"));
        Play("click NextLevel");
        Assert.Equal(1, LevelManager.levelId);
        Assert.Equal(100, LevelManager.scores);
        Play("wait 0.1");
        Assert.Equal(1, Manager.id);
    }

    [Fact]
    public void PauseStopsTimeAndItsSettingsAreSaved()
    {
        Game();
        Play("click PauseGame", "wait 0.1");
        Assert.Equal(0f, Time.timeScale);
        Play("click MusicOff", "click SoundOff", "click VibrationOff");
        Scenes.mixer.GetFloat("MainMusicVolume", out float music);
        Assert.Equal(-80f, music);
        Assert.Equal(0, PlayerPrefs.GetInt("MUSIC_SETTING"));
        Assert.False(Manager.vibSetting);
        Play("click ResumeGame");
        Assert.Equal(1f, Time.timeScale);
        Play("click PauseGame", "click ConfirmDialog");
        Assert.True(Shown("ConfirmPanel"));
        Play("click ConfirmLoadMenu");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        // The mixer is reset to 0 by hand, so a new game reading -80 shows that the saved music
        // setting is applied again at start.
        Scenes.mixer.SetFloat("MainMusicVolume", 0f);
        Game();
        Scenes.mixer.GetFloat("MainMusicVolume", out music);
        Assert.Equal(-80f, music);
    }

    [Fact]
    public void ExtraLifeVideoAddsALifeAndKeepsTheGamePausedUntilClosed()
    {
        // The last reward time is saved two minutes back, as a DateTime binary value in text, so
        // the extra-life video is offered at game start.
        PlayerPrefs.SetString("VIDEO_REWARD_TIME", DateTime.Now.AddMinutes(-2).ToBinary().ToString());
        Game();
        Assert.True(Shown("ExtraLifeVideo"));
        Play("click ExtraLifeVideo", "wait 0.1");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("AdScreen"));
        Play("wait 2");
        Assert.Equal(4, Manager.lives);
        Assert.True(Shown("ExtraLifePanel"));
        Assert.Equal(0f, Time.timeScale);
        Play("click CloseAdReward");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shown("ExtraLifePanel"));
        Assert.False(Shown("ExtraLifeVideo"));
    }

    [Fact]
    public void KidsModeIsATimeTrialWithNoLivesLost()
    {
        Menu();
        OpenStore().CompletePurchase("kids_mode");
        Play("click StoreBack");
        Game(button: "KidsMode");
        Walker<Enemy>("Zombie", 0, -4.3f, 1f);
        Play("wait 1");
        Assert.Equal(3, Manager.lives);
        Assert.Equal("0 : 58", TextOf("TimeLeft"));
        Play("wait 59");
        Assert.Equal(GameManager.GameState.Success, Manager.gameState);
        Play("click PauseGame", "click ConfirmDialog", "click ConfirmLoadMenu");
        Assert.True(Shown("GameOverPanel"));
    }
}
