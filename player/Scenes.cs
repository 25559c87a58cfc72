/*
 * Builds the game's scenes and assets in code. Register registers three scene builders by name,
 * then builds the GameConfigs resource once, with Engine.building set only while Configs runs.
 * Configs creates the drop, walker, boy, boss, dog and ammo prefabs, stores them in the prefabs
 * dictionary and with Engine.Prefab, then fills in the waves, themes, powerups and achievements.
 * Menu and Game assemble objects with the small helpers and wire component fields and button
 * listeners to each other. The mixer and prefabs are static and shared by every scene. The menu's
 * level cells read configs, so Register must run before the menu scene is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds in code what the game's scenes and prefabs would hold, with the fields that the scripts
/// read set as the scenes set them. Art and sound are blank placeholders named after their role.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Source uses the first group that FindMatchingGroups returns for "Music" or "Sfx", so any
    /// group name passed to Source must match one given here.
    /// </summary>
    public static readonly AudioMixer mixer = new AudioMixer("Mixer", "Music", "Sfx");
    /// <summary>
    /// Menu turns each name into one Sound with a blank clip of the same name, at volume 1.
    /// </summary>
    static readonly string[] soundNames = { "BabyBorn", "Bomb", "BoyHit", "BoyRun", "Buy", "CasinoLost", "CasinoWin", "Click", "Digger", "Dog", "DropSpawn", "Electric", "GameOver", "Meat", "NormalTurret", "Spark", "Teleport", "ZombieSmash1", "ZombieSmash2", "ZombieSmash3", "ZombieStart" };
    /// <summary>
    /// Keyed by prefab name. A second Prefab call with the same name replaces the entry. MakeTurret
    /// reads "NormalAmmo" and "ElectricAmmo" from here.
    /// </summary>
    public static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
    /// <summary>
    /// Stays null until Register runs, and also acts as the flag that makes Register run only once.
    /// </summary>
    static Configurations configs;

    /// <summary>Registers the scenes in build order and the GameConfigs resource, once.</summary>
    public static void Register()
    {
        // A second call returns here, so the scenes and the resource are never registered twice.
        if (configs != null) return;
        Engine.RegisterScene("SplashScreen", Splash);
        Engine.RegisterScene("MenuScene", Menu);
        Engine.RegisterScene("GamePlayScene", Game);
        // Engine.building is true only while Configs creates the prefabs and assets, and is
        // cleared before the resource is registered.
        Engine.building = true;
        configs = Configs();
        Engine.building = false;
        Engine.RegisterResource("GameConfigs", configs);
    }

    // ---- helpers for the repeated shapes ----

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true, string tag = "Untagged")
    {
        // The tag defaults to "Untagged", which Show leaves out of its output.
        var go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, y);
        if (parent != null) go.transform.parent = parent.transform;
        // SetActive comes last, so an inactive object is still fully named, placed and parented.
        go.SetActive(active);
        return go;
    }

    static Text Txt(string name, GameObject parent, string text = "")
    {
        Text t = Obj(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Button Btn(string name, GameObject parent, UnityAction click, bool active = true)
    {
        // Passing active false creates the button hidden. Click only finds it once it or a parent
        // is made active.
        Button b = Obj(name, parent, active: active).AddComponent<Button>();
        b.onClick.AddListener(click);
        return b;
    }

    /// <summary>A panel with a button that opens it and one inside that closes it, as Unity buttons call SetActive.</summary>
    static GameObject Panel(string name, GameObject parent, string open = null, string close = null)
    {
        // The panel starts inactive. The open button is a sibling in the parent, so it can be
        // reached while the panel is hidden. The close button is a child of the panel, so it is
        // active in the hierarchy only while the panel is open.
        GameObject panel = Obj(name, parent, active: false);
        // When open is null, only other code can show this panel.
        if (open != null) Btn(open, parent, () => panel.SetActive(true));
        if (close != null) Btn(close, panel, () => panel.SetActive(false));
        return panel;
    }

    static Image Img(string name, GameObject parent) { return Obj(name, parent).AddComponent<Image>(); }

    static AudioSource Source(GameObject go, string group)
    {
        AudioSource s = go.AddComponent<AudioSource>();
        // Index 0 throws if no group matches the name.
        s.outputAudioMixerGroup = mixer.FindMatchingGroups(group)[0];
        return s;
    }

    static BoxCollider2D Box(GameObject go, float w, float h)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        return box;
    }

    // ---- GameConfigs and prefabs (assets, in no scene) ----

    static GameObject Prefab(string name, string tag = "Untagged", float w = 1, float h = 1)
    {
        // Prefabs are active objects at the origin with no parent, each with a box collider and an
        // Animator.
        GameObject go = Obj(name, tag: tag);
        Box(go, w, h);
        go.AddComponent<Animator>();
        prefabs[name] = go;
        return go;
    }

    static GameObject Drop(string name, DropItem.DropItemType type, int scores)
    {
        GameObject go = Prefab(name, w: 0.8f, h: 0.8f);
        DropItem item = go.AddComponent<DropItem>();
        item.itemType = type;
        // LifeItem passes 0 scores because its type is Life. BrainItem and TimeItem also pass 0,
        // and get brainsGiven and timeGiven set in Configs.
        item.scoresGiven = scores;
        item.moveSpeed = 1f;
        // Each drop gets its own Sfx-routed AudioSource with a blank "Pickup" clip.
        item.audiSource = Source(go, "Sfx");
        item.audiSource.clip = new AudioClip("Pickup");
        return go;
    }

    static GameObject Walker(string name, Enemy.EnemyType type, int scores, Dictionary<string, GameObject> drops, GameObject baby = null)
    {
        GameObject go = Prefab(name, "Enemy");
        Enemy e = go.AddComponent<Enemy>();
        e.enemyAnt = type;
        e.animator = go.GetComponent<Animator>();
        e.audioMixer = mixer;
        e.scoresGiveOnKill = scores;
        // Every walker type needs two smashes.
        e.noOfSmashToBeKilled = 2;
        // These are the same x values as the three spawn points built in Game.
        e.teleportPoints = new[] { -2.5f, 0f, 2.5f };
        // The drops dictionary must hold all six keys, or this indexer throws
        // KeyNotFoundException.
        e.dropItemLife = drops["LifeItem"];
        e.dropItem5Bonus = drops["Bonus5Item"];
        e.dropItem10Bonus = drops["Bonus10Item"];
        e.dropItem25Bonus = drops["Bonus25Item"];
        e.dropItem50Bonus = drops["Bonus50Item"];
        e.dropItem100Bonus = drops["Bonus100Item"];
        // Only WomenZombie is given a baby prefab. For every other walker this is null.
        e.babyPrefab = baby;
        go.AddComponent<DestroyZombies>().distanceToDestroyAfter = -6f;
        return go;
    }

    static Configurations Configs()
    {
        // Eight drops. Brain and Time use type Scores with 0 scores and are given their real
        // payload on the next two lines.
        var drops = new Dictionary<string, GameObject>
        {
            ["LifeItem"] = Drop("LifeItem", DropItem.DropItemType.Life, 0),
            ["Bonus5Item"] = Drop("Bonus5Item", DropItem.DropItemType.Scores, 5),
            ["Bonus10Item"] = Drop("Bonus10Item", DropItem.DropItemType.Scores, 10),
            ["Bonus25Item"] = Drop("Bonus25Item", DropItem.DropItemType.Scores, 25),
            ["Bonus50Item"] = Drop("Bonus50Item", DropItem.DropItemType.Scores, 50),
            ["Bonus100Item"] = Drop("Bonus100Item", DropItem.DropItemType.Scores, 100),
            ["BrainItem"] = Drop("BrainItem", DropItem.DropItemType.Scores, 0),
            ["TimeItem"] = Drop("TimeItem", DropItem.DropItemType.Scores, 0),
        };
        drops["BrainItem"].GetComponent<DropItem>().brainsGiven = 1;
        drops["TimeItem"].GetComponent<DropItem>().timeGiven = 10;
        GameObject turretItem = Prefab("TurretItem", w: 0.8f, h: 0.8f);
        turretItem.AddComponent<TurretCollectible>().anim = turretItem.GetComponent<Animator>();

        // Baby is built first so it can be passed to WomenZombie below.
        GameObject baby = Walker("Baby", Enemy.EnemyType.Baby, 5, drops);
        GameObject zombie = Walker("Zombie", Enemy.EnemyType.Normal, 10, drops);
        GameObject digger = Walker("Digger", Enemy.EnemyType.Digger, 15, drops);
        GameObject roundAnt = Walker("RoundAnt", Enemy.EnemyType.RoundAnt, 15, drops);
        GameObject teleporter = Walker("Teleporter", Enemy.EnemyType.Teleporter, 20, drops);
        GameObject women = Walker("WomenZombie", Enemy.EnemyType.WomenZombie, 20, drops, baby);
        GameObject giantAnt = Walker("GiantAnt", Enemy.EnemyType.GiantAnt, 25, drops);

        // Boy, BigZombie and Dog are built by hand rather than with Walker: they carry their own
        // components and tags instead of Enemy, but still get DestroyZombies at -6.
        GameObject boy = Prefab("Boy", "Boy");
        Boy b = boy.AddComponent<Boy>();
        b.animator = boy.GetComponent<Animator>();
        b.audioMixer = mixer;
        boy.AddComponent<DestroyZombies>().distanceToDestroyAfter = -6f;

        GameObject big = Prefab("BigZombie", "BigZombie", 1.5f, 1.5f);
        BigZombie z = big.AddComponent<BigZombie>();
        z.animator = big.GetComponent<Animator>();
        z.audioMixer = mixer;
        z.scoresGiveOnKill = 50;
        // BigZombie alone has a kill time rather than a smash count.
        z.timeToKillZombie = 2f;
        z.dropItemBrain = drops["BrainItem"];
        z.dropItemTime = drops["TimeItem"];
        z.dropItemLife = drops["LifeItem"];
        z.dropItemTurret = turretItem;
        big.AddComponent<DestroyZombies>().distanceToDestroyAfter = -6f;

        GameObject dog = Prefab("Dog", "Dog");
        Dog d = dog.AddComponent<Dog>();
        d.animator = dog.GetComponent<Animator>();
        d.audioMixer = mixer;
        d.scoresGiveOnKill = 20;
        d.dropItemBrain = drops["BrainItem"];
        d.dropItemTime = drops["TimeItem"];
        d.dropItemLife = drops["LifeItem"];
        d.dropItemTurret = turretItem;
        dog.AddComponent<DestroyZombies>().distanceToDestroyAfter = -6f;

        // Builds the NormalAmmo and ElectricAmmo prefabs that MakeTurret looks up by name. The
        // canon turret also uses NormalAmmo.
        foreach (string ammo in new[] { "Normal", "Electric" })
        {
            GameObject shot = Prefab(ammo + "Ammo", w: 0.3f, h: 0.3f);
            TurretAmmo a = shot.AddComponent<TurretAmmo>();
            a.ammoType = ammo == "Normal" ? TurretAmmo.TurretAmmoType.Normal : TurretAmmo.TurretAmmoType.Electric;
            a.speed = 8f;
        }
        // All prefabs are created above this line, so each one, drops and TurretItem included, is
        // handed to Engine.Prefab here.
        foreach (GameObject prefab in prefabs.Values) Engine.Prefab(prefab);

        // Each wave uses the same enemy set and speeds except the second enemy. Its size is 3 +
        // level + wave number: level 0 wave 1 has 4 enemies, and level 9 wave 5 has 17.
        Func<int, int, GameObject, Wave> wave = (level, n, second) => new Wave
        {
            name = "Wave " + n, enemy = zombie, enemySpeed = 0.5f, enemy2 = second, enemy2Speed = 0.5f,
            bigZombie = big, bigZombieSpeed = 0.3f, tpZombie = teleporter, tpZombieSpeed = 0.5f,
            girlZombie = women, girlZombieSpeed = 0.5f, boy = boy, boySpeed = 0.5f, dog = dog, dogSpeed = 0.5f,
            cockroach = giantAnt, cockroachSpeed = 0.5f, amount = 3 + level + n, rateToSpawn = 1f,
        };
        Configurations c = ScriptableObject.CreateInstance<Configurations>();
        c.name = "GameConfigs";
        c.brainsGivenAtStart = 5;
        // Ten levels. Level l has 2 + l / 3 waves using integer division, so levels 0–2 have two
        // waves, 3–5 three, 6–8 four, and 9 five. Even levels use the digger as second enemy and
        // odd levels the round ant.
        c.levelData = Enumerable.Range(0, 10).Select(l => new LevelData { waves = Enumerable.Range(1, 2 + l / 3).Select(n => wave(l, n, l % 2 == 0 ? digger : roundAnt)).ToArray() }).ToArray();
        // Survival has three waves sized as level 5, giving 9, 10 and 11 enemies. Only wave 2 uses
        // the round ant.
        c.survivalWave = Enumerable.Range(1, 3).Select(n => wave(5, n, n == 2 ? roundAnt : digger)).ToArray();
        // Theme order matters. Menu starts the ThemeManager at index 1, Graveyard, which is the
        // only theme unlocked here.
        c.themes = new[]
        {
            new ThemeData { themeName = "Grey", mainImage = new Sprite("GreyMain"), theme = new Sprite("GreyBackground"), unlocked = false },
            new ThemeData { themeName = "Graveyard", mainImage = new Sprite("GraveyardMain"), theme = new Sprite("GraveyardBackground"), unlocked = true },
            new ThemeData { themeName = "Festive", mainImage = new Sprite("FestiveMain"), theme = new Sprite("FestiveBackground"), unlocked = false },
        };
        // PowerShop maps indices 0, 1 and 2 to the meat, bomb and thunder amount texts, so
        // reordering this array changes which text shows which count.
        c.specialPowerups = new[]
        {
            new SpecialPowerups { name = "MeatLure", description = "Slows the walkers for 3 seconds", image = new Sprite("MeatLure"), amountBoughtAtOnce = 2, cost = 3, alreadyGiven = 2, maxToBeBought = 10 },
            new SpecialPowerups { name = "Bomb", description = "Blows up the walkers near the middle", image = new Sprite("Bomb"), amountBoughtAtOnce = 1, cost = 5, alreadyGiven = 1, maxToBeBought = 5 },
            new SpecialPowerups { name = "Thunder", description = "Strikes the whole field for 3 seconds", image = new Sprite("Thunder"), amountBoughtAtOnce = 1, cost = 4, alreadyGiven = 1, maxToBeBought = 5 },
        };
        // AchievementManager refers to these by index: 0–2 count big-zombie kills, and 4 and 6
        // compare against total power uses.
        c.achievements = new[]
        {
            new Achievement { title = "First big zombie", description = "Smash a big zombie", requiredAmount = 1 },
            new Achievement { title = "Big zombie hunter", description = "Smash 10 big zombies", requiredAmount = 10 },
            new Achievement { title = "Big zombie slayer", description = "Smash 50 big zombies", requiredAmount = 50 },
            new Achievement { title = "Meat lover", description = "Use the meat lure", requiredAmount = 1 },
            new Achievement { title = "Power user", description = "Use 10 powers", requiredAmount = 10 },
            new Achievement { title = "Thunderstruck", description = "Use the thunder", requiredAmount = 1 },
            new Achievement { title = "Power master", description = "Use 50 powers", requiredAmount = 50 },
            new Achievement { title = "Bombardier", description = "Use the bomb", requiredAmount = 1 },
        };
        c.l_Ids = new LeaderboardIDs { normalMode = GPGSIds.leaderboard_normal_mode_leaderboard, kidsMode = GPGSIds.leaderboard_kids_mode_leaderboard };
        return c;
    }

    // ---- scene 0: splash ----

    static void Splash()
    {
        // The splash scene holds a single object carrying SplashScreen.
        Obj("Splash").AddComponent<SplashScreen>();
    }

    // ---- scene 1: menu ----

    static void Menu()
    {
        Obj("Main Camera", tag: "MainCamera").AddComponent<Camera>();
        GameObject canvas = Obj("Canvas");

        GameObject audio = Obj("AudioManager", tag: "AudioManager");
        AudioManager am = audio.AddComponent<AudioManager>();
        am.audioMixer = mixer;
        am.menuTheme = new AudioClip("MenuTheme");
        am.bgScore = new AudioClip("GameTheme");
        am.sounds = soundNames.Select(n => new Sound { name = n, clip = new AudioClip(n), volume = 1f }).ToArray();
        // The music source is a child of the AudioManager object and is routed to the Music group.
        am.musicSource = Source(Obj("Music", audio), "Music");

        GameObject services = Obj("GooglePlayServices", tag: "GooglePlayServices");
        GooglePlayGamesServices gpgs = services.AddComponent<GooglePlayGamesServices>();
        gpgs.signInfoText = Txt("SignInInfo", canvas);
        // The GameObjects of the sign-in and sign-out buttons are given to the services component,
        // not the Button components.
        gpgs.signInButton = Btn("SignIn", canvas, () => gpgs.SignIn()).gameObject;
        gpgs.signOutButton = Btn("SignOut", canvas, () => gpgs.SignOut()).gameObject;
        Btn("ShowAchievements", canvas, () => gpgs.ShowAchievements());
        Btn("ShowLeaderBoard", canvas, () => gpgs.ShowLeaderBoard());

        // Only the levels panel has an opening button. The info and exit panels can be shown only
        // by component code.
        GameObject levels = Panel("LevelsPanel", canvas, "Levels", "LevelsBack");
        GameObject info = Panel("InfoPanel", canvas, null, "InfoClose");
        GameObject exit = Panel("ExitPanel", canvas, null, "ExitCancel");
        GameObject manager = Obj("LevelManager");
        LevelManager lm = manager.AddComponent<LevelManager>();
        UIManager ui = manager.AddComponent<UIManager>();
        // The order of screens sets the indices UIManager uses: 0 levels, 1 info, 2 exit.
        ui.screens = new[] { levels, info, exit };
        ui.bestScoreTXT = Txt("BestScore", canvas);
        Btn("ExitGame", exit, () => ui.ExitGame());
        Btn("OpenPrivacy", canvas, () => ui.OpenPrivacy());
        Btn("OpenMoreGames", canvas, () => ui.OpenMoreGames());
        lm.uiManager = ui;
        lm.gameModeInfoPanel = info;
        lm.gameModeInfoText = Txt("InfoText", info);
        // One cell per configured level. This reads configs, so Register must have run before this
        // scene is built.
        lm.levelItems = Enumerable.Range(0, configs.levelData.Length).Select(i => Cell(levels, i)).ToArray();

        // Play and Survival both call GamePlayScene. Only the kids-mode button calls something
        // different.
        Btn("Play", canvas, () => lm.GamePlayScene());
        ModeSelectionManager modes = Obj("ModeSelection").AddComponent<ModeSelectionManager>();
        modes.survivalButton = Btn("Survival", canvas, () => lm.GamePlayScene());
        // Each lock is a child of its button, so hiding a button also hides its lock.
        modes.survivalLock = Obj("SurvivalLock", modes.survivalButton.gameObject);
        modes.timeTrialButton = Btn("KidsMode", canvas, () => lm.SetKidsMode());
        modes.timeTrialLock = Obj("KidsModeLock", modes.timeTrialButton.gameObject);

        GameObject themes = Obj("Themes", canvas);
        ThemeManager tm = themes.AddComponent<ThemeManager>();
        // Index 1 is Graveyard, the unlocked theme.
        tm.currentSelectedTheme = 1;
        tm.background = Img("ThemeBackground", themes);
        tm.themeName = Txt("ThemeName", themes);
        tm.lockImage = Obj("ThemeLock", themes);
        tm.leftButton = Btn("ThemeLeft", themes, () => tm.ThemeLeft());
        tm.rightButton = Btn("ThemeRight", themes, () => tm.ThemeRight());

        PowerShop(canvas);
        Store(canvas);
        Ads(canvas);
        Spin(canvas);
        MenuSettings(canvas);
        HighScores(canvas);
    }

    static LevelItem Cell(GameObject levels, int i)
    {
        GameObject cell = Obj("Level" + (i + 1), levels);
        cell.AddComponent<Button>();
        LevelItem item = cell.AddComponent<LevelItem>();
        // The Button is added before the LevelItem, and the listener captures that item.
        cell.GetComponent<Button>().onClick.AddListener(() => item.OnClickLevel());
        item.id = i;
        // The shown number is one-based while id is zero-based: cell "Level3" has id 2 and the
        // text "3".
        item.levelNumber = Txt("Number", cell, (i + 1).ToString());
        item.stars = Enumerable.Range(1, 3).Select(s => Img("Star" + s, cell)).ToArray();
        // Index 0 is the empty star and index 1 the full one. Game uses the same order for
        // starSprites.
        item.starsFillEmptySpirtes = new[] { new Sprite("StarEmpty"), new Sprite("StarFull") };
        // Each lock starts hidden.
        item.lockImage = Obj("Lock", cell, active: false);
        return item;
    }

    static void PowerShop(GameObject canvas)
    {
        GameObject panel = Panel("ShopPanel", canvas, "Shop", "ShopBack");
        PowerupsShopManager shop = Obj("PowerupsShop", panel).AddComponent<PowerupsShopManager>();
        shop.brainsAmountTxt = Txt("Brains", panel);
        shop.popupDisplay = Panel("ShopPopup", panel, null, "ShopPopupClose");
        shop.popDisplayText = Txt("ShopPopupText", shop.popupDisplay);
        // The Owned texts are collected row by row and assigned by index afterward, so row i's
        // text goes to the field that matches specialPowerups[i].
        Text[] amounts = new Text[3];
        for (int i = 0; i < 3; i++)
        {
            string name = configs.specialPowerups[i].name;
            GameObject row = Obj(name + "Row", shop.gameObject);
            SpecialPowerItem item = row.AddComponent<SpecialPowerItem>();
            item.powerupName = Txt("Name", row);
            item.description = Txt("Description", row);
            item.amountBoughtAtOnceTxt = Txt("Pack", row);
            item.costTxt = Txt("Cost", row);
            item.powerupAmountTxt = amounts[i] = Txt("Owned", row);
            item.spriteImage = Img("Icon", row);
            // The item's buy runs before the buy sound. The sound goes through the AudioManager
            // singleton built earlier in this scene.
            Btn("Buy" + name, row, () => { item.BuyPowerupOnClick(); AudioManager._instance.BuySound(); });
        }
        shop.meatAmountTxt = amounts[0];
        shop.bombAmountTxt = amounts[1];
        shop.thunderAmountTxt = amounts[2];
    }

    static void Store(GameObject canvas)
    {
        GameObject panel = Panel("StorePanel", canvas, "Store", "StoreBack");
        IAPManager iap = Obj("IAPManager", panel).AddComponent<IAPManager>();
        iap.freeSp = new Sprite("Free");
        iap.iapItems = new[]
        {
            new IAPItem { id = "kids_mode", title = "Kids mode", description = "A time trial where no life is lost", priceLocal = "$1.99", icon = new Sprite("KidsModeIcon") },
            new IAPItem { id = "grey_theme", title = "Grey theme", description = "The grey graveyard", priceLocal = "$0.99", icon = new Sprite("GreyThemeIcon") },
            new IAPItem { id = "festive_theme", title = "Festive theme", description = "The festive graveyard", priceLocal = "$0.99", icon = new Sprite("FestiveThemeIcon") },
        };
        string[] names = { "KidsMode", "GreyTheme", "FestiveTheme" };
        for (int i = 0; i < names.Length; i++)
        {
            // Copies i for the lambda. A for-loop variable is a single variable shared by every
            // iteration, so capturing i directly would make every button call BuyCoins(3).
            int index = i;
            GameObject row = Obj(names[i] + "Item", iap.gameObject);
            InAppItem item = row.AddComponent<InAppItem>();
            item.iconImg = Img("Icon", row);
            item.quantityText = Txt("Quantity", row);
            item.priceText = Txt("Price", row);
            item.title = Txt("Title", row);
            item.description = Txt("Description", row);
            // Button index 0, 1 or 2 matches the order of iapItems above.
            Btn("Buy" + names[i], row, () => iap.BuyCoins(index));
        }
    }

    static void Ads(GameObject canvas)
    {
        AdReward ads = Obj("Ads").AddComponent<AdReward>();
        ads.androidAd = new AdReward.AdInfo { appId = "YOUR_ADMOB_APP_ID", bannerId = "YOUR_BANNER_ID", interstitialId = "YOUR_INTERSTITIAL_ID" };
        // iOS gets the same ad settings as Android.
        ads.iOSAd = ads.androidAd;
        ads.adScreen = Obj("AdScreen", canvas, active: false);
        ads.rewardPanel = Panel("AdRewardPanel", canvas, null, "AdRewardClose");
        ads.brainAmountTxt = Txt("RewardBrains", ads.rewardPanel);
        Btn("ShowAd", canvas, () => ads.ShowAd());
        Btn("ShowInterstitial", canvas, () => ads.ShowInterstitial());
        Btn("HideBanner", canvas, () => ads.HideBanner());
    }

    static void Spin(GameObject canvas)
    {
        // No closing button is made here. SpinBack below hides the panel instead.
        GameObject panel = Panel("SpinPanel", canvas, "SpinWheel");
        SpinTimer timer = Obj("SpinTimer", panel).AddComponent<SpinTimer>();
        // 3 * 3600 = 10800.
        timer.maxNewSpinTime = 3 * 3600;
        timer.cooldownTimer = timer.gameObject.AddComponent<CooldownTimeManager>();
        // The two CooldownTimeManager instances keep separate save keys: "SPIN_TIME" here and
        // "VIDEO_REWARD_TIME" in Game.
        timer.cooldownTimer.saveLocation = "SPIN_TIME";
        timer.remainingTimeTxt = Txt("NextSpin", panel);
        SpinWheel wheel = Obj("Wheel", panel).AddComponent<SpinWheel>();
        // Eight wheel slots, one prize amount each.
        wheel.prize = new List<int> { 2, 3, 1, 2, 0, 3, 1, 5 };
        wheel.animationCurves = new List<AnimationCurve>
        {
            new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.6f, 0.85f), new Keyframe(1, 1)),
            new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.4f, 0.7f), new Keyframe(1, 1)),
        };
        wheel.spinTime = timer;
        wheel.spinButton = Btn("Spin", panel, () => wheel.Spin());
        // The timer and the wheel point to the same spin button object.
        timer.spinButton = wheel.spinButton.gameObject;
        wheel.backButton = Btn("SpinBack", panel, () => panel.SetActive(false));
        wheel.prizePanel = Panel("PrizePanel", panel, null, "PrizeClose");
        wheel.prizePanelImage = Img("PrizeImage", wheel.prizePanel);
        wheel.prizePanelText = Txt("PrizeText", wheel.prizePanel);
    }

    static void MenuSettings(GameObject canvas)
    {
        GameObject panel = Panel("SettingsPanel", canvas, "Settings", "SettingsBack");
        Settings s = Obj("SettingsManager").AddComponent<Settings>();
        s.audioMixer = mixer;
        // Each "On" field holds the button that switches that feature off. The soundButtonOn
        // field, for example, is the button named SoundOff, which calls SoundOff.
        s.soundButtonOn = Btn("SoundOff", panel, () => s.SoundOff()).gameObject;
        s.soundButtonOff = Btn("SoundOn", panel, () => s.SoundOn()).gameObject;
        s.vibButtonOn = Btn("VibrationOff", panel, () => s.VibrationOff()).gameObject;
        s.vibButtonOff = Btn("VibrationOn", panel, () => s.VibrationOn()).gameObject;
    }

    static void HighScores(GameObject canvas)
    {
        GameObject panel = Panel("HighScorePanel", canvas, "HighScores", "HighScoresBack");
        HighScoreManager h = Obj("HighScoreManager", panel).AddComponent<HighScoreManager>();
        // Ten high-score text rows, named HighScore1 to HighScore10.
        h.textHighScores = Enumerable.Range(1, 10).Select(i => Txt("HighScore" + i, panel)).ToArray();
        h.survivalActiveImage = Obj("SurvivalTabActive", panel);
        h.timeRushActiveImage = Obj("TimeRushTabActive", panel);
        // Each tab button passes its own active-tab image to the display method.
        Btn("SurvivalScores", panel, () => h.SurvivalHighScoreDisplay(h.survivalActiveImage));
        Btn("TimeRushScores", panel, () => h.TimeHighScoreDisplay(h.timeRushActiveImage));
    }

    // ---- scene 2: the game ----

    static void Game()
    {
        Obj("Main Camera", tag: "MainCamera").AddComponent<Camera>();
        GameObject canvas = Obj("Canvas");
        GameObject g = Obj("GameManager");
        GameManager gm = g.AddComponent<GameManager>();
        gm.background = Obj("Background").AddComponent<SpriteRenderer>();
        // Time trial runs 60, and the countdown before play 3, in whatever units GameManager uses.
        gm.timeTrialTime = 60f;
        gm.gameStartCountdownTime = 3f;
        gm.countdownPanel = Obj("Countdown", canvas);
        gm.countdownText = Txt("CountdownText", gm.countdownPanel);
        // The lives display starts hidden.
        gm.healthGameObject = Obj("Health", canvas, active: false);
        gm.livesText = Txt("Lives", gm.healthGameObject);
        gm.levelTextGameObject = Obj("LevelTitle", canvas);
        gm.timeTrialGameObject = Obj("TimeTrial", canvas);
        gm.timeTrialRemTimeTxt = Txt("TimeLeft", gm.timeTrialGameObject);
        gm.starSprites = new[] { new Sprite("StarEmpty"), new Sprite("StarFull") };

        // These five panels get neither an open nor a close button from Panel. Their order in
        // screens sets the indices passed to PauseGame and ResumeGame: 0 pause, 1 cleared, 2 extra
        // life, 3 game over, 4 confirm.
        GameObject pause = Panel("PausePanel", canvas);
        GameObject cleared = Panel("LevelClearedPanel", canvas);
        GameObject extraLife = Panel("ExtraLifePanel", canvas);
        GameObject over = Panel("GameOverPanel", canvas);
        GameObject confirm = Panel("ConfirmPanel", canvas);
        gm.screens = new[] { pause, cleared, extraLife, over, confirm };
        // The click sound plays before the game pauses, and again before it resumes.
        Btn("PauseGame", canvas, () => { gm.ClickSound(); gm.PauseGame(0); });
        Btn("ResumeGame", pause, () => { gm.ClickSound(); gm.ResumeGame(0); });
        Btn("ConfirmDialog", pause, () => gm.ConfirmDialog());
        Btn("ConfirmLoadMenu", confirm, () => gm.ConfirmLoadMenu());
        // Cancel resumes with index 4, the confirm panel.
        Btn("ConfirmCancel", confirm, () => gm.ResumeGame(4));
        PauseSetting ps = canvas.AddComponent<PauseSetting>();
        ps.audioMixer = mixer;
        ps.musicButtonOn = Btn("MusicOff", pause, () => ps.MusicOff()).gameObject;
        ps.musicButtonOff = Btn("MusicOn", pause, () => ps.MusicOn()).gameObject;
        ps.soundButtonOn = Btn("SoundOff", pause, () => ps.SoundOff()).gameObject;
        ps.soundButtonOff = Btn("SoundOn", pause, () => ps.SoundOn()).gameObject;
        ps.vibButtonOn = Btn("VibrationOff", pause, () => ps.VibrationOff()).gameObject;
        ps.vibButtonOff = Btn("VibrationOn", pause, () => ps.VibrationOn()).gameObject;

        LevelClearedPanelUI lc = cleared.AddComponent<LevelClearedPanelUI>();
        // One Animator is shared by LevelClearedPanelUI and GameManager.
        lc.animator = gm.levelClearedAnimator = cleared.AddComponent<Animator>();
        gm.levelText = Txt("LevelText", cleared);
        lc.scoreCounterText = Txt("ScoreCounter", cleared, "0");
        gm.stars = Enumerable.Range(1, 3).Select(s => Img("Star" + s, cleared)).ToArray();
        gm.highScorePanelScoreTXT = Txt("GameOverScore", over);
        gm.highScorePanelHighScoreTxt = Txt("GameOverBest", over);
        // The cleared panel gets NextLevel, RetryLevel and LoadMenu. The game-over panel gets
        // RetryLevel and LoadMenu. Names repeat across the two panels, so Click presses whichever
        // copy sits on the active panel.
        foreach (GameObject panel in new[] { cleared, over })
        {
            if (panel == cleared) Btn("NextLevel", panel, () => gm.NextLevel());
            Btn("RetryLevel", panel, () => gm.RetryLevel());
            Btn("LoadMenu", panel, () => gm.LoadMenu());
        }

        GameObject video = Obj("VideoReward");
        PowerupVideoReward pv = video.AddComponent<PowerupVideoReward>();
        pv.cooldownTimer = video.AddComponent<CooldownTimeManager>();
        pv.cooldownTimer.saveLocation = "VIDEO_REWARD_TIME";
        pv.maxNewAdGetTime = 60f;
        pv.adScreen = Obj("AdScreen", canvas, active: false);
        pv.rewardPanel = extraLife;
        // The field named meatAmountTxt holds the "+1 life" text.
        pv.meatAmountTxt = Txt("RewardText", extraLife, "+1 life");
        Btn("CloseAdReward", extraLife, () => pv.CloseAdReward());
        // The video button is created inactive.
        pv.videoRewardButton = Btn("ExtraLifeVideo", canvas, () => pv.ShowAd(), false).gameObject;

        WaveSpawner ws = gm.waveSpawner = Obj("WaveSpawner").AddComponent<WaveSpawner>();
        ws.timeBetweenWaves = 3f;
        ws.enemyWave = Obj("WaveProgress", canvas).AddComponent<Slider>();
        // Three spawn points, SpawnPoint1 to SpawnPoint3, at x -2.5, 0 and 2.5 and y 4.5, each a
        // child of the spawner.
        ws.spawnPoints = new[] { -2.5f, 0f, 2.5f }.Select((x, i) => Obj("SpawnPoint" + (i + 1), ws.gameObject, x, 4.5f).transform).ToArray();

        TouchManager touch = Obj("TouchManager").AddComponent<TouchManager>();
        touch.scoreText = Txt("Score", canvas);
        touch.combo = Obj("Combo", canvas, active: false);
        touch.comboAmountTxt = Txt("ComboAmount", touch.combo);

        // A 10 by 1 box at y -5.5 covers x from -5 to 5 and y from -6 to -5.
        GameObject end = Obj("EndTrigger", null, 0, -5.5f);
        Box(end, 10, 1);
        end.AddComponent<EndTrigger>();
        Obj("AchievementManager").AddComponent<AchievementManager>();

        SpecialAttackManager sa = Obj("SpecialAttackManager").AddComponent<SpecialAttackManager>();
        sa.touchManager = touch;
        // The thunder strike starts inactive with the tag "Thunder". Its 8 by 9 box at y 0.5 spans
        // y from -4 to 5.
        sa.thunderAttack = Obj("ThunderStrike", null, 0, 0.5f, false, "Thunder");
        Box(sa.thunderAttack, 8, 9);
        sa.explosion = Obj("Explosion", null, 0, 0, false);
        sa.thunderAttackButton = Btn("Thunder", canvas, () => sa.StartElectricAttack());
        sa.thunderAttackAmountTxt = Txt("ThunderAmount", canvas);
        sa.explosionAttackButton = Btn("Bomb", canvas, () => sa.ExplosionAttack());
        sa.explosionAttackAmountTxt = Txt("BombAmount", canvas);
        sa.foodAttackButton = Btn("MeatLure", canvas, () => sa.FoodAttack());
        sa.foodAttackAmountTxt = Txt("MeatLureAmount", canvas);

        TurretManager tm = Obj("TurretManager").AddComponent<TurretManager>();
        // Turrets stand at y -4 with x -3, 0 and 3. The canon turret shares the NormalAmmo prefab.
        tm.normalTurret = MakeTurret("NormalTurret", Turret.TurretType.Normal, -3f, "NormalAmmo", canvas);
        tm.electricTurret = MakeTurret("ElectricTurret", Turret.TurretType.Electric, 0f, "ElectricAmmo", canvas);
        tm.canonTurret = MakeTurret("CanonTurret", Turret.TurretType.Canon, 3f, "NormalAmmo", canvas);
        tm.normalTurretAmtTxt = Txt("NormalTurretAmount", canvas);
        tm.electricTurretAmtTxt = Txt("ElectricTurretAmount", canvas);
        tm.canonTurretAmtTxt = Txt("CanonTurretAmount", canvas);
        Btn("StartNormalTurret", canvas, () => tm.StartNormalTurret());
        Btn("StartElectricTurret", canvas, () => tm.StartElectricTurret());
        Btn("StartCanonTurret", canvas, () => tm.StartCanonTurret());
    }

    static Turret MakeTurret(string name, Turret.TurretType type, float x, string ammo, GameObject canvas)
    {
        GameObject go = Obj(name, null, x, -4f);
        Turret t = go.AddComponent<Turret>();
        t.turretType = type;
        t.turretAmmoPrefab = prefabs[ammo];
        t.fireRate = 0.5f;
        t.shootTime = 10f;
        // Turrets are not built by Prefab, so each gets its Animator here.
        t.anim = go.AddComponent<Animator>();
        t.cooldownImage = Img(name + "Cooldown", canvas);
        // The launcher sits at the turret's position, and its spawn point is 0.6 higher, at y
        // -3.4.
        GameObject launcher = Obj(name + "Launcher", go, x, -4f);
        t.turretLauncher = launcher.transform;
        t.spawnPoint = Obj(name + "SpawnPoint", launcher, x, -3.4f).transform;
        // TurretRotation sits on the launcher and is given both the Turret and its root object.
        TurretRotation r = launcher.AddComponent<TurretRotation>();
        r.turret = t;
        r.parentTurret = go;
        return t;
    }
}
