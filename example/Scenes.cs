// The game's 27 scenes, built in code as ../shared/SCENES.md lists them: the objects in that
// order, with those names, components, fields and button bindings.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds every scene's object tree in code and hands each builder to UnityPlayer under a fixed
/// build index. Small helpers create, place, hide and wire objects. Each scene method keeps
/// references to the components it wires, so button taps reach the right script.
/// </summary>
public static class Scenes
{
    /// <summary>The billing products, in PurchaseController.PurchaseId order.</summary>
    public static readonly string[] ProductIds =
    {
        "commando_product_0", "commando_coins_1000", "commando_coins_10000", "commando_coins_3000",
        "commando_coins_5000", AppConstants.STORE_UNLOCK_TRACKS, AppConstants.REMOVE_ADS,
        AppConstants.STORE_UNLOCK_GUN_1, AppConstants.STORE_UNLOCK_GUN_2, "commando_unlock_tracks_2"
    };

    /// <summary>
    /// Given to the loading screen as its Instructions. The tests see them on TipText in this
    /// order: the first one second after Accept, the second by two seconds after that.
    /// </summary>
    static readonly string[] Tips =
    {
        "Tip: zombies walk towards you and bite when they reach you.",
        "Tip: throw a power-up in a zombie's path to stop it.",
        "Tip: a freeze stops every zombie for five seconds.",
        "Tip: each kill earns 50 coins for the store.",
        "Tip: watch out for the dragon circling overhead."
    };

    /// <summary>
    /// Handed to NotificationScript as the daily reminder texts; the menu tests expect the pending
    /// reminder's text to be one of these.
    /// </summary>
    static readonly string[] Reminders =
    {
        "The zombies are back. Come and stop them!",
        "Your power-ups are waiting for you.",
        "A new day, a new horde. Play now!"
    };

    /// <summary>
    /// Set by the first Register call so that later calls return before registering any scene a
    /// second time.
    /// </summary>
    static bool registered;

    /// <summary>
    /// The indices are fixed by the order here: 0 Splash, 1 MainMenu, 2 Selection, 3 GunSelection,
    /// 4 to 24 the levels, 25 Sample and 26 GameScene. The tests load by these numbers, for example
    /// Splash moving on to 25 and GameScene to 2.
    /// </summary>
    public static void Register()
    {
        if (registered) return;
        registered = true;
        UnityPlayer.RegisterScene(0, "Splash", () => Obj("Splash").AddComponent<Splash>());
        UnityPlayer.RegisterScene(1, "MainMenu", MainMenu);
        UnityPlayer.RegisterScene(2, "Selection", Selection);
        UnityPlayer.RegisterScene(3, "GunSelection", GunSelection);
        // All 21 levels share the Level builder and differ only in index and name. n = 1 gives
        // index 4, "Level1"; n = 3 gives 6; n = 21 gives 24. So Next from level 3 loads 7.
        for (int n = 1; n <= 21; n++) UnityPlayer.RegisterScene(n + 3, "Level" + n, Level);
        UnityPlayer.RegisterScene(25, "Sample", Sample);
        UnityPlayer.RegisterScene(26, "GameScene", () => Obj("GameScene").AddComponent<GameScene>());
    }

    /// <summary>
    /// With no parent the object stays at the scene root. Passing a panel as parent makes the
    /// object its child, so it hides along with the panel.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null)
    {
        GameObject g = new GameObject(name);
        g.transform.parent = parent;
        return g;
    }

    /// <summary>
    /// Sets the local position, which equals the world position for root objects. Returns the same
    /// object so the call can wrap Obj in one expression.
    /// </summary>
    static GameObject At(GameObject g, float x, float y, float z)
    {
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// Deactivates the object and returns it, so a field can be given an object that starts hidden
    /// in a single line.
    /// </summary>
    static GameObject Off(GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    static Text Txt(string name, Transform parent = null) { return Obj(name, parent).AddComponent<Text>(); }

    /// <summary>
    /// The tap action is assigned to onClick, not added to it, so each button runs exactly the one
    /// handler given here.
    /// </summary>
    static Button Btn(string name, Action tap, Transform parent = null)
    {
        Button b = Obj(name, parent).AddComponent<Button>();
        b.onClick = tap;
        return b;
    }

    /// <summary>
    /// The size is one edge length for all three axes: size 2 makes a 2 × 2 × 2 box. A trigger box
    /// reports overlaps without blocking movement.
    /// </summary>
    static void Box(GameObject g, float size = 1, bool trigger = false)
    {
        BoxCollider c = g.AddComponent<BoxCollider>();
        c.size = Vector3.one * size;
        c.isTrigger = trigger;
    }

    /// <summary>
    /// Loading scene: one Loader object carries the loading, privacy and info components, and its
    /// two buttons call straight into them.
    /// </summary>
    static void Sample()
    {
        GameObject loader = Obj("Loader");
        AssetsLoadingScript loading = loader.AddComponent<AssetsLoadingScript>();
        PrivacyScript privacy = loader.AddComponent<PrivacyScript>();
        privacy.PrivacyPolicyLink = "";
        loader.AddComponent<SampleInfo>();
        loading.Instructions = Tips;
        loading.ShowText = Txt("TipText");
        loading.FillBar = Obj("FillBar").AddComponent<Image>();
        // Accept calls StartDisclaimer; on first launch the tip text stays blank until this is
        // pressed.
        Btn("AcceptBtn", loading.StartDisclaimer);
        Btn("PrivacyBtn", privacy.PrivacyPolicy);
    }

    /// <summary>
    /// Menu scene: ad, billing, music and reminder objects come first, then the menu, the store and
    /// their panels. The menu and store scripts keep the texts and buttons assigned here so they
    /// can update them later.
    /// </summary>
    static void MainMenu()
    {
        Obj("AdsManager").AddComponent<AdsManager>();
        // Sharing the ProductIds array keeps positions aligned, so BuyProduct(5) buys
        // ProductIds[5]; the billing tests rely on that.
        Obj("PurchaseController").AddComponent<PurchaseController>().PurchaseId = ProductIds;
        // The tests show this music object survives scene loads, and only one copy remains after
        // coming back to this menu.
        GameObject bg = Obj("BgSound");
        bg.AddComponent<BgSoundController>();
        bg.AddComponent<AudioSource>();
        Obj("Notifications").AddComponent<NotificationScript>().Notifications = Reminders;
        GameObject main = Obj("MainMenu");
        main.AddComponent<LockInApps>();
        MainMenuScript menu = main.AddComponent<MainMenuScript>();
        StoreScripte store = Obj("Store").AddComponent<StoreScripte>();
        menu.CoinText = Txt("CoinText");
        Btn("RaceBtn", menu.RaceBtnUp);
        Btn("HelpBtn", menu.HelpBtnUp);
        Btn("MoreFunBtn", menu.MoreFun);
        Btn("RemoveAdsBtn", menu.RemoveAdsUp);
        Btn("StoreBtn", menu.StoreBtnClick);
        Btn("RestoreBtn", menu.RestoreBtnUp);
        // Each close button is a child of its screen, so it hides with that screen.
        Btn("HelpCloseBtn", menu.HideHelpScreen, Obj("HelpScreen").transform);
        Transform exit = Obj("ExitDialog").transform;
        Btn("YesBtn", menu.YesButtonUp, exit);
        Btn("NoBtn", menu.NoButtonUp, exit);
        Transform rate = Obj("RateUs").transform;
        Btn("RateBtn", menu.RateUsBtn, rate);
        Btn("FeedbackBtn", menu.SendEmail, rate);
        Btn("RateNoBtn", menu.RateUsNo, rate);
        Btn("UpdateCloseBtn", menu.HideUpdateScreen, Obj("NewUpdate").transform);
        Transform mode = Obj("ModeSelect").transform;
        // The lambdas pass the mode number; in the tests Mode1Btn makes Game.selectedMode 1.
        Btn("Mode1Btn", () => menu.SelectMode(1), mode);
        Btn("Mode2Btn", () => menu.SelectMode(2), mode);
        Btn("ModeCloseBtn", menu.HideModeScreen, mode);
        Transform panal = Obj("StorePanal").transform;
        menu.CoinText2 = Txt("CoinText2", panal);
        // StoreSlection picks the panel by number: 1 guns, 2 power-ups, 3 coins, and 4 closes the
        // store. The tests show only one buy panel visible at a time.
        Btn("GunsBtn", () => menu.StoreSlection(1), panal);
        Btn("UtilityBtn", () => menu.StoreSlection(2), panal);
        Btn("CoinsBtn", () => menu.StoreSlection(3), panal);
        Btn("StoreCloseBtn", () => menu.StoreSlection(4), panal);
        Transform guns = Obj("BuyGunPanal").transform;
        // The store keeps the gun buttons so a bought gun's button can be turned off. A second tap
        // on BuyGun1Btn is refused in the tests.
        store.Gun1Button = Btn("BuyGun1Btn", store.StoreBuyGuns1, guns);
        store.Gun2Button = Btn("BuyGun2Btn", store.StoreBuyGuns2, guns);
        Btn("GunsBackBtn", menu.BackBtnToStorePanal, guns);
        Transform utility = Obj("BuyUtilityPanal").transform;
        menu.bombtxt = Txt("BombText", utility);
        menu.freezetxt = Txt("FreezeText", utility);
        menu.fireballtxt = Txt("FireBallText", utility);
        menu.foodcanetxt = Txt("FoodCaneText", utility);
        Btn("BuyBombsBtn", store.BuyBombs, utility);
        Btn("BuyFreezeBtn", store.BuyFreeze, utility);
        Btn("BuyFireBallBtn", store.BuyFireBall, utility);
        Btn("BuyFoodCaneBtn", store.BuyFoodCane, utility);
        Btn("UtilityBackBtn", menu.BackBtnToStorePanal, utility);
        Transform coins = Obj("BuyCoinsPanal").transform;
        menu.CoinText3 = Txt("CoinText3", coins);
        // A foreach variable is fresh on each iteration, so each lambda keeps its own pack.
        // Coins5000Btn calls buyCoins(5000), which the tests see as a billing purchase of
        // commando_coins_5000.
        foreach (int pack in new[] { 1000, 3000, 5000, 10000 })
            Btn("Coins" + pack + "Btn", () => store.buyCoins(pack), coins);
        Btn("CoinsBackBtn", menu.BackBtnToStorePanal, coins);
        // Both result panels close through the same OkFun handler.
        store.PurchasedPanal = Obj("PurchasedPanal");
        Btn("PurchasedOkBtn", store.OkFun, store.PurchasedPanal.transform);
        store.InsufficentCashPanal = Obj("InsufficentCashPanal");
        Btn("CashOkBtn", store.OkFun, store.InsufficentCashPanal.transform);
    }

    /// <summary>
    /// Chapter picker: ChapterSele holds the two chapter buttons. Each chapter panel starts hidden
    /// and holds one button per track plus its unlock and back buttons.
    /// </summary>
    static void Selection()
    {
        SelectionScript selection = Obj("Selection").AddComponent<SelectionScript>();
        selection.lockSprite = new Sprite();
        selection.ChapterSele = Obj("ChapterSele");
        Btn("Chapter1Btn", () => selection.ChapterEnabler(1), selection.ChapterSele.transform);
        Btn("Chapter2Btn", () => selection.ChapterEnabler(2), selection.ChapterSele.transform);
        Btn("BackBtn", selection.BackButton, selection.ChapterSele.transform);
        selection.Ch1 = Chapter("Ch1", 1, 11, selection);
        // 5 and 9 are the positions in ProductIds of the two track unlock products. In the billing
        // tests their rewards set trackcounter and trackcounterChp2.
        Btn("UnlockTracksBtn", () => selection.UnlockTrack(5), selection.Ch1.transform);
        Btn("Ch1BackBtn", selection.BackButtonOnChapterSelection, selection.Ch1.transform);
        selection.Ch2 = Chapter("Ch2", 12, 20, selection);
        Btn("UnlockTracks2Btn", () => selection.UnlockTrack(9), selection.Ch2.transform);
        Btn("Ch2BackBtn", selection.BackButtonOnChapterSelection, selection.Ch2.transform);
    }

    /// <summary>
    /// Tracks first to last inclusive each get a button with a Lock child, appended to
    /// selectionButtons in track order. Ch1 adds tracks 1 to 11, then Ch2 adds 12 to 20.
    /// </summary>
    static GameObject Chapter(string name, int first, int last, SelectionScript selection)
    {
        GameObject chapter = Off(Obj(name));
        for (int n = first; n <= last; n++)
        {
            // A for loop shares one variable across iterations, so the copy is needed. Without it
            // every Ch1 button would pass 12, the value left after the loop ends.
            int track = n;
            Button b = Btn("Track" + n, () => selection.TrackBtnUp(track), chapter.transform);
            Obj("Lock", b.transform);
            selection.selectionButtons.Add(b);
        }
        return chapter;
    }

    /// <summary>
    /// Gun picker: all three gun buttons share CarButtonUp, and the back and forward arrows are
    /// each stored in two fields.
    /// </summary>
    static void GunSelection()
    {
        GunSelectionScript gun = Obj("GunSelection").AddComponent<GunSelectionScript>();
        gun.Cointext = Txt("CoinText");
        gun.car_1 = Btn("Gun1", gun.CarButtonUp).gameObject;
        gun.car_2 = Btn("Gun2", gun.CarButtonUp).gameObject;
        gun.car_3 = Btn("Gun3", gun.CarButtonUp).gameObject;
        gun.bar_1 = Obj("Bar1");
        gun.bar_2 = Obj("Bar2");
        gun.bar_3 = Obj("Bar3");
        gun.progressDialog = Obj("Loading");
        // The chained assignment stores the one button object in both fields.
        gun.BKBtn = gun.arrowbck = Btn("BKBtn", gun.BKBtnUp).gameObject;
        gun.FRBtn = gun.arrowfwd = Btn("FRBtn", gun.FRBtnUp).gameObject;
        gun.playBtn = Btn("PlayBtn", gun.PlayButtonUp).gameObject;
        Btn("BackBtn", gun.BackBtnUp);
        // The lock is itself a button, and it opens the buy-gun panel.
        gun.lockSprite = Btn("Lock", gun.BuyGunPanal).gameObject;
        gun.buygunPanal = Obj("BuyGunPanal");
        Btn("OKBtn", gun.OKBtnOnLockPanal, gun.buygunPanal.transform);
    }

    /// <summary>
    /// Every zombie shares the player, the blood overlay and the health slider. Bites from any of
    /// them therefore show the same blood and lower the same bar; in the level tests one bite
    /// leaves the slider at 45.
    /// </summary>
    static Zoombie Zombie(string name, float x, float z, int type, GameObject player, GameObject blood, Slider health)
    {
        GameObject g = At(Obj(name), x, 0, z);
        g.tag = "Enemy";
        Zoombie zombie = g.AddComponent<Zoombie>();
        zombie.player = player;
        zombie.blood = blood;
        zombie.slider = health;
        zombie.attackDistance = 2;
        zombie.speed = 2;
        // The type sets when the zombie acts. In the tests type 0 walks at once, type 1 waits for
        // the first kill, and type 2 shoots once two kills are reached.
        zombie.zombieType = type;
        OnCollisionBomb bomb = g.AddComponent<OnCollisionBomb>();
        Box(g);
        // Model must be the first child because the tests read the walk and attack clips through
        // GetChild(0). Box adds only a component, so it does not take that place.
        bomb.anim = Obj("Model", g.transform).AddComponent<Animation>();
        bomb.particle = Obj("Hit", g.transform).AddComponent<ParticleSystem>();
        bomb.bombPartical = Obj("Explosion", g.transform).AddComponent<ParticleSystem>();
        return zombie;
    }

    /// <summary>
    /// Returns the object and hands out its Text, so one call fills both an Enable field and its
    /// matching text field on the Controller.
    /// </summary>
    static GameObject Stat(string name, Transform dialog, out Text text)
    {
        text = Txt(name, dialog);
        return text.gameObject;
    }

    /// <summary>
    /// Each power-up cube waits at z 6 with a collider and a Rigidbody. Its tag names the power-up;
    /// the tests show that in bomb mode only the Bomb-tagged cube kills.
    /// </summary>
    static GameObject Cube(string name, string tag)
    {
        GameObject g = At(Obj(name), 0, 0, 6);
        g.tag = tag;
        Box(g);
        g.AddComponent<Rigidbody>();
        return g;
    }

    // One build for every level; the Controller reads the level from GameManager.
    static void Level()
    {
        // Positions set the timing the tests depend on: the player at the origin, cubes at z 6,
        // the civilian at 14 and zombies at 20, 26 and 32. At speed 2, Zombie1 covers the 14 units
        // to the cubes in 7 seconds.
        GameObject player = Obj("Player");
        Box(player);
        // The hurt child's box is twice the player's, size 2 against 1.
        Box(Obj("PlayerHurt", player.transform), 2);
        GameObject camera1 = Obj("Camera1"), camera2 = Obj("Camera2");
        camera1.AddComponent<Camera>();
        camera2.AddComponent<Camera>();
        Obj("DashBoard");
        GameObject blood = Off(Obj("Blood"));
        Slider health = Obj("HealthBar").AddComponent<Slider>();
        // The template bullet is parked 100 units below. The head-shot zombie fires clones that
        // start at its own position and face the player.
        GameObject bullet = At(Obj("Bullet"), 0, -100, 0);
        Zombie("Zombie1", 0, 20, 0, player, blood, health);
        Zombie("Zombie2", -3, 26, 1, player, blood, health);
        Zoombie headShot = Zombie("HeadShotZombie", 3, 32, 2, player, blood, health);
        headShot.bullet = bullet;
        headShot.target = player.transform;
        // shotPos is the zombie's own transform, so each shot leaves from where the zombie stands.
        headShot.shotPos = headShot.transform;

        // The civilian's box is a trigger. In the tests Zombie1 reaches it within 3 seconds,
        // hurting it and sending it running.
        GameObject civilian = At(Obj("Civilian"), 0, 0, 14);
        civilian.AddComponent<CivilianAttac>();
        Box(civilian, 1, true);
        Obj("CivilianModel", civilian.transform).AddComponent<Animator>();
        Obj("WhiteBlood", civilian.transform).AddComponent<ParticleSystem>();

        // The dragon is a child of the pivot, so Rotate on the pivot carries it along. In the
        // tests it passes the player and fires about 5 seconds in, taking 10 health.
        GameObject pivot = At(Obj("DragonPivot"), 0, 6, 0);
        pivot.AddComponent<Rotate>();
        GameObject dragon = At(Obj("Dragon", pivot.transform), 0, 6, 0);
        DragonAttack attack = dragon.AddComponent<DragonAttack>();
        attack.blood = blood;
        attack.slider = health;
        dragon.AddComponent<Animation>();
        Box(dragon, 2, true);
        DragonFire fire = dragon.AddComponent<DragonFire>();
        fire.dragonFire = Obj("Fire", dragon.transform);
        fire.dragonFire.AddComponent<ParticleSystem>();

        Controller controller = Obj("GameController").AddComponent<Controller>();
        controller.cameraArray = new[] { camera1, camera2 };
        controller.timeText = Txt("TimeText");
        Txt("ZombieKilled");
        Btn("PauseBtn", controller.pauseButton);
        // The dialog holds the end and pause texts, the navigation buttons and the stat lines. The
        // tests show it appears about 2 seconds after a level ends.
        Transform dialog = Obj("DialogBox").transform;
        Obj("GameOverText", dialog);
        Obj("WinText", dialog);
        Obj("PauseText", dialog);
        Btn("ResumeBtn", controller.resumeBtn, dialog);
        Btn("NextButton", controller.NextBtn, dialog);
        Btn("MainMenuBtn", controller.mainMenuBtn, dialog);
        Btn("ReplayBtn", controller.replayBtn, dialog);
        controller.RateUsBtn = Btn("RateUsBtn", controller.rateUsBtn, dialog).gameObject;
        controller.MoreFunBtn = Btn("MoreFunBtn", controller.moreFunBtn, dialog).gameObject;
        // Support starts hidden. It shows after winning level 11 or 20 and up, where NextButton
        // stays hidden.
        controller.SupportUsBtn = Off(Btn("SupportUsBtn", controller.supportGame, dialog).gameObject);
        // Hidden until a loss, when the tests see it alongside GameOverText.
        controller.weaponTxt = Off(Obj("WeaponText", dialog));
        controller.EnableRemainingtimetext = Txt("RemainingTime", dialog).gameObject;
        // Each Stat call returns the line's object and fills the text the Controller writes, such
        // as TotalCoins reading 50 after one kill.
        controller.EnableZombiesKilled = Stat("ZombiesKilled", dialog, out controller.TotalZombiesKilled);
        controller.EnableTotalCoinText = Stat("TotalCoins", dialog, out controller.cointext);
        controller.EnableTimeConsumedText = Stat("TimeConsumed", dialog, out controller.TotalTimeConsumed);
        controller.EnableBulletConsumedText = Stat("BulletsUsed", dialog, out controller.TotalBulletsUse);
        controller.SupportDialog = Off(Obj("SupportDialog"));
        Btn("DonateBtn", controller.giveDonation, controller.SupportDialog.transform);
        Btn("NoThanksBtn", controller.noThanksBtn, controller.SupportDialog.transform);
        // Each sound is a separate named object; the tests log them by name, such as "Sound:
        // GameOverSound".
        foreach (string sound in new[] { "GameOverSound", "WinSound", "Zombieattack" })
            Obj(sound).AddComponent<AudioSource>();
        Transform sources = Obj("AudioSources").transform;
        foreach (string sound in new[] { "BombSource", "FreezeSource", "FireBallSource", "FoodCaneSource" })
            Obj(sound, sources).AddComponent<AudioSource>();

        UtillitiesFeatures utilities = Obj("Utilities").AddComponent<UtillitiesFeatures>();
        utilities.Utiltybtn = Btn("UtilityBtn", utilities.UtilltyBtnClick).gameObject;
        utilities.UtiltyDialouge = Obj("UtilityDialog");
        Transform counts = utilities.UtiltyDialouge.transform;
        utilities.bombtext = Txt("BombCount", counts);
        utilities.freezetext = Txt("FreezeCount", counts);
        utilities.fireballtext = Txt("FireBallCount", counts);
        utilities.foodcanetext = Txt("FoodCaneCount", counts);
        // The array order gives each button its index: Bomb 0, Freeze 1, FireBall 2, FoodCane 3.
        // Pressing FreezeBtn stores Utility 1.
        string[] kinds = { "Bomb", "Freeze", "FireBall", "FoodCane" };
        for (int i = 0; i < kinds.Length; i++)
        {
            // Copied for the same reason as in Chapter: without it all four lambdas would see 4.
            int utility = i;
            Btn(kinds[i] + "Btn", () => utilities.UtiltyFeatureIsOn(utility), counts);
        }
        // Each cube is kept in its own field so the chosen one can be shown while the others stay
        // hidden.
        utilities.BombCube = Cube("BombCube", "Bomb");
        utilities.FreezeCube = Cube("FreezeCube", "Freeze");
        utilities.FireBallCube = Cube("FireBallCube", "FireBall");
        utilities.FoodCaneCube = Cube("FoodCaneCube", "FoodCane");
    }
}
