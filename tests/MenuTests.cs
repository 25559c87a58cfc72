/*
 * Drives the main menu scene through scripted input, where each Play step is a click on a named
 * object, a key press or a wait in seconds. Each test then checks which objects are shown, label
 * text, saved preferences and a text log of sounds, ads and platform calls. Values saved through
 * PlayerPrefz or PlayerPrefs before Menu() are what the next menu load reads, so several tests
 * save a value and then load the menu again to see it applied. Store purchases go through
 * OpenStore and CompletePurchase, and Play Games scores are read back from
 * PlayGamesPlatform.Instance.
 */
using System;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SplashWaitsFiveSecondsThenTheMenuPlaysItsTheme()
    {
        Engine.Load(0);
        // The splash scene, build index 0, must still be active at 4.9 seconds and must switch to
        // index 1 once the total wait passes five seconds, here 5.1.
        Play("wait 4.9");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Play("wait 0.2");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Contains("Sound: MenuTheme (Music)", output.ToString());
    }

    [Fact]
    public void MenuShowsTheBestScoreEscapeOpensTheExitDialogAndExitQuits()
    {
        Menu();
        // With no saved survival scores the best score label stays hidden. After saving a table
        // whose first entry is 120 and reloading, the label shows that first entry on its own
        // line.
        Assert.False(Shown("BestScore"));
        PlayerPrefz.SetIntArray("SURVIVAL_HIGHSCORES", new[] { 120, 80, 0, 0, 0, 0, 0, 0, 0, 0 });
        Menu();
        Assert.Equal("Best:\n120", TextOf("BestScore"));
        // The privacy click only logs the page being opened. Escape then opens the exit dialog,
        // and its ExitGame button sets Engine.quit.
        Play("click OpenPrivacy", "key Escape");
        Assert.Contains("Opening https://sites.google.com", output.ToString());
        Assert.True(Shown("ExitPanel"));
        Play("click ExitGame");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void ThemesStepWithTheirLocksAndArrows()
    {
        Menu();
        // The menu starts on Graveyard, theme 1. One step left reaches Grey, theme 0, which is
        // locked and hides the left arrow because no theme lies before it.
        Assert.Equal("Graveyard", TextOf("ThemeName"));
        Assert.False(Shown("ThemeLock"));
        Play("click ThemeLeft");
        Assert.Equal("Grey", TextOf("ThemeName"));
        Assert.Equal("GreyBackground", Find("ThemeBackground").GetComponent<Image>().sprite.name);
        Assert.True(Shown("ThemeLock"));
        Assert.False(Shown("ThemeLeft"));
        Assert.Equal(0, LevelManager.theme);
        // Festive is unlocked before stepping to it, so its lock stays hidden. Two right clicks go
        // from theme 0 to 2, and the right arrow hides at that end.
        PlayerPrefz.SetBool("THEME_Festive_UNLOCKED", true);
        Play("click ThemeRight", "click ThemeRight");
        Assert.Equal("Festive", TextOf("ThemeName"));
        Assert.False(Shown("ThemeLock"));
        Assert.False(Shown("ThemeRight"));
        Assert.Equal(2, LevelManager.theme);
    }

    [Fact]
    public void PlayLoadsTheStoryGameOnlyWithAnUnlockedTheme()
    {
        Menu();
        // Play on the locked Grey theme keeps the menu scene, index 1, and shows the info panel
        // instead of loading.
        Play("click ThemeLeft", "click Play");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.True(Shown("InfoPanel"));
        Assert.StartsWith("This theme is not available", TextOf("InfoText"));
        // Back on the unlocked Graveyard theme, Play loads scene 2 in Story mode at level 0 and
        // switches the music to GameTheme.
        Play("click InfoClose", "click ThemeRight", "click Play");
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(LevelManager.GameModes.Story, LevelManager.gameMode);
        Assert.Equal(0, LevelManager.levelId);
        Assert.Contains("Sound: GameTheme (Music)", output.ToString());
    }

    [Fact]
    public void KidsModeNeedsItsPurchase()
    {
        Menu();
        Play("click KidsMode");
        Assert.Equal("You need to purchase this mode first in shop to play it.", TextOf("InfoText"));
        Assert.True(Shown("InfoPanel"));
        // Completing the kids_mode purchase in the store is enough for the same KidsMode button to
        // load the game scene in KidsMode.
        OpenStore().CompletePurchase("kids_mode");
        Play("click StoreBack", "click InfoClose", "click KidsMode");
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(LevelManager.GameModes.KidsMode, LevelManager.gameMode);
    }

    [Fact]
    public void LevelCellsRecordTheLevelAndModeLocksFollowTheSavedFlags()
    {
        Menu();
        Assert.True(Shown("SurvivalLock"));
        // Level cells are numbered from 1 on screen but recorded from 0, so Level3 stores levelId
        // 2, and the game scene reads that id after the short wait.
        Play("click Levels", "click Level3");
        Assert.Equal(2, LevelManager.levelId);
        Play("click LevelsBack", "click Play", "wait 0.1");
        Assert.Equal(2, GameManager._instance.id);
        // Saving LEVEL_5_UNLOCKED and reloading unlocks survival mode but leaves kids mode locked.
        PlayerPrefz.SetBool("LEVEL_5_UNLOCKED", true);
        Menu();
        Assert.False(Shown("SurvivalLock"));
        Assert.True(Shown("KidsModeLock"));
    }

    [Fact]
    public void PowerupShopSellsPacksForBrains()
    {
        Menu();
        Play("click Shop");
        // The player starts with 5 brains. A MeatLure pack costs 3 and adds 2, so 5 brains become
        // 2 and 2/10 becomes 4/10, and both values are written to PlayerPrefs.
        Assert.Equal("x5", TextOf("Brains"));
        Assert.Equal("MeatLure", Find("MeatLureRow").GetComponent<SpecialPowerItem>().powerupName.text);
        Assert.Equal("2/10", Find("MeatLureRow").GetComponent<SpecialPowerItem>().powerupAmountTxt.text);
        Play("click BuyMeatLure");
        Assert.Equal("x2", TextOf("Brains"));
        Assert.Equal("4/10", Find("MeatLureRow").GetComponent<SpecialPowerItem>().powerupAmountTxt.text);
        Assert.Equal(2, PlayerPrefs.GetInt("PLAYER_BRAINS"));
        Assert.Equal(4, PlayerPrefs.GetInt("MeatLure_AMOUNT"));
        Assert.Contains("Sound: Buy", output.ToString());
        // With 2 brains left a Bomb pack cannot be bought. Setting Thunder_AMOUNT to 5 makes the
        // shop refuse Thunder on its limit instead.
        Play("click BuyBomb");
        Assert.Equal("Not enough brains", TextOf("ShopPopupText"));
        PlayerPrefs.SetInt("Thunder_AMOUNT", 5);
        Play("click ShopPopupClose", "click BuyThunder");
        Assert.Equal("You have reached max limit of this powerup", TextOf("ShopPopupText"));
    }

    [Fact]
    public void InAppShopFillsItsRowsAndEndsUnpaid()
    {
        Menu();
        StandInStore store = OpenStore();
        // The row's title, price and icon come from the kids_mode product. Buying it through the
        // button ends in OnPurchaseFailed and leaves KIDS_MODE_UNLOCKED false.
        InAppItem kids = Find("KidsModeItem").GetComponent<InAppItem>();
        Assert.Equal("Kids mode", kids.title.text);
        Assert.Equal("$1.99", kids.priceText.text);
        Assert.Equal("KidsModeIcon", kids.iconImg.sprite.name);
        Play("click BuyKidsMode", "wait 0.2");
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'kids_mode'", output.ToString());
        Assert.False(PlayerPrefz.GetBool("KIDS_MODE_UNLOCKED", false));
        // Completing festive_theme directly sets the same THEME_Festive_UNLOCKED flag that the
        // theme lock reads.
        store.CompletePurchase("festive_theme");
        Assert.True(PlayerPrefz.GetBool("THEME_Festive_UNLOCKED", false));
    }

    [Fact]
    public void RewardedVideoPaysOneBrain()
    {
        Menu();
        // The banner is logged on menu load. The rewarded ad shows AdScreen, closes within two
        // seconds and raises brains from 5 to 6, shown as "x 6".
        Assert.Contains("Banner shows", output.ToString());
        Play("click ShowAd", "wait 0.1");
        Assert.True(Shown("AdScreen"));
        Play("wait 2");
        Assert.False(Shown("AdScreen"));
        Assert.Equal(6, PlayerPrefs.GetInt("PLAYER_BRAINS"));
        Assert.Equal("x 6", TextOf("RewardBrains"));
        Assert.True(Shown("AdRewardPanel"));
        Play("click ShowInterstitial");
        Assert.Contains("Interstitial shows", output.ToString());
    }

    [Fact]
    public void SpinWheelGivesTheSlotsPrizeAndStartsTheCooldown()
    {
        Menu();
        // The spin runs past 14.9 seconds with no prize panel, and the prize appears by 20.1
        // seconds.
        Play("click SpinWheel", "click Spin", "wait 14.9");
        Assert.False(Shown("PrizePanel"));
        Play("wait 5.2");
        // The wheel has eight 45-degree slots. For example, z = 135 gives slot 3, LIVES_2, and z =
        // 350 rounds to 8, which wraps to slot 0, X2_SCORES. Slot 4 plays CasinoLost, and slots 4
        // and 6 set no flag.
        int slot = (int)Math.Round(Find("Wheel").transform.eulerAngles.z / 45) % 8;
        string[] flags = { "X2_SCORES", "X3_SCORES", "LIVES_1", "LIVES_2", null, "LIVES_3", null, "LIVES_5" };
        Assert.True(Shown("PrizePanel"));
        if (flags[slot] != null) Assert.True(PlayerPrefz.GetBool(flags[slot], false));
        Assert.Contains(slot == 4 ? "Sound: CasinoLost" : "Sound: CasinoWin", output.ToString());
        // A prize from any slot but 6 must start a countdown from 2:59, a three-hour wait, and
        // disable Spin.
        if (slot != 6)
        {
            Play("wait 0.1");
            Assert.StartsWith("Next spin in 2:59:", TextOf("NextSpin"));
            Assert.False(Find("Spin").GetComponent<Button>().interactable);
        }
    }

    [Fact]
    public void SpinButtonWaitsForTheSavedCooldown()
    {
        // SPIN_TIME holds DateTime.ToBinary as a string. Two hours ago leaves 0:59 of the
        // three-hour cooldown, so the Spin click is refused. Four hours ago leaves no time, which
        // hides the countdown and enables the button.
        PlayerPrefs.SetString("SPIN_TIME", DateTime.Now.AddHours(-2).ToBinary().ToString());
        Menu();
        Play("click SpinWheel", "wait 0.1");
        Assert.StartsWith("Next spin in 0:59:", TextOf("NextSpin"));
        Play("click Spin");
        Assert.Contains("The button Spin is not interactable", output.ToString());
        PlayerPrefs.SetString("SPIN_TIME", DateTime.Now.AddHours(-4).ToBinary().ToString());
        Menu();
        Play("click SpinWheel", "wait 0.1");
        Assert.False(Shown("NextSpin"));
        Assert.True(Find("Spin").GetComponent<Button>().interactable);
    }

    [Fact]
    public void SettingsSaveAndApplySoundAndVibration()
    {
        Menu();
        // Turning sound off saves 0 and sets SfxVolume to -80. Vibration saves 0 under the key
        // VIBERATION_SETTING, spelled as the code reads it.
        Play("click Settings", "click SoundOff", "click VibrationOff");
        Assert.Equal(0, PlayerPrefs.GetInt("SOUND_SETTING"));
        Assert.Equal(0, PlayerPrefs.GetInt("VIBERATION_SETTING"));
        Scenes.mixer.GetFloat("SfxVolume", out float sfx);
        Assert.Equal(-80f, sfx);
        Assert.True(Shown("SoundOn"));
        Assert.False(Shown("SoundOff"));
        // The mixer is reset to 0 before reloading the menu, so reading -80 afterwards proves the
        // saved setting is reapplied on load.
        Scenes.mixer.SetFloat("SfxVolume", 0f);
        Menu();
        Scenes.mixer.GetFloat("SfxVolume", out sfx);
        Assert.Equal(-80f, sfx);
        Play("click Settings", "click SoundOn");
        Scenes.mixer.GetFloat("SfxVolume", out sfx);
        Assert.Equal(0f, sfx);
        Assert.True(Shown("SoundOff"));
    }

    [Fact]
    public void HighScoresListBothTablesAndMarkTheTab()
    {
        // Each table holds ten scores. The HighScore rows show them in saved order, and the tab
        // markers switch along with the table.
        PlayerPrefz.SetIntArray("SURVIVAL_HIGHSCORES", new[] { 50, 40, 30, 0, 0, 0, 0, 0, 0, 0 });
        PlayerPrefz.SetIntArray("TIMERUSH_HIGHSCORES", new[] { 9, 8, 0, 0, 0, 0, 0, 0, 0, 0 });
        Menu();
        Play("click HighScores");
        Assert.Equal("50", TextOf("HighScore1"));
        Assert.Equal("30", TextOf("HighScore3"));
        Assert.True(Shown("SurvivalTabActive"));
        Assert.False(Shown("TimeRushTabActive"));
        Play("click TimeRushScores");
        Assert.Equal("9", TextOf("HighScore1"));
        Assert.True(Shown("TimeRushTabActive"));
        Assert.False(Shown("SurvivalTabActive"));
    }

    [Fact]
    public void PlayGamesSignsInAtStartAndKeepsReportedScores()
    {
        Menu();
        Assert.True(Shown("SignOut"));
        Assert.False(Shown("SignIn"));
        Assert.True(PlayerPrefz.GetBool("GOOGELEPLAY_SIGNIN_INFO", false));
        // Signing out clears GOOGELEPLAY_SIGNIN_INFO, and a score posted while signed out never
        // reaches the platform's score table.
        Play("click SignOut");
        Assert.True(Shown("SignIn"));
        Assert.False(PlayerPrefz.GetBool("GOOGELEPLAY_SIGNIN_INFO", true));
        GooglePlayGamesServices._instance.PostScores(33, "board-signed-out");
        Play("click SignIn");
        // After signing in again, the 77 posted to "board" is stored and the leaderboard call logs
        // it.
        GooglePlayGamesServices._instance.PostScores(77, "board");
        Play("click ShowLeaderBoard");
        Assert.Equal(77, PlayGamesPlatform.Instance.scores["board"]);
        Assert.False(PlayGamesPlatform.Instance.scores.ContainsKey("board-signed-out"));
        Assert.Contains("board 77", output.ToString());
    }

    [Fact]
    public void SoundsComeFromAPoolOfTwenty()
    {
        Menu();
        output.GetStringBuilder().Clear();
        // Twenty-one Buy requests log only twenty sounds, so the twenty-first finds no free
        // source. After 0.6 seconds a Buy from the shop plays again.
        for (int i = 0; i < 21; i++) AudioManager._instance.PlaySound("Buy");
        Assert.Equal(20, output.ToString().Split("Sound: Buy (Sfx)").Length - 1);
        Play("wait 0.6");
        Play("click Shop", "click BuyMeatLure");
        Assert.Contains("Sound: Buy (Sfx)", output.ToString());
    }
}
