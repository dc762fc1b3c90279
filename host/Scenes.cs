// The three scenes, built in code as the editor would have saved them: every inspector field the
// scripts read is set to an object named after it, hidden where the game starts it hidden. Clips
// and sprites are named blank placeholders.
using System.Linq;
using System.Reflection;
using ConsoliDLL;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    public static void Splash()
    {
        Make<SplashVideo>("SplashVideo").vitalSplash = true;
        ConsoliAds ads = Make<ConsoliAds>("ConsoliAds");
        ads.adNetworkIDs.gpConsoliadsAppKey = "consoliads-app-key";
        ads.rateUsURL = "market://details?id=com.example.game";
        string[] skus = { "remove_ads", "unlock_all_levels", "god_mode", "double_damage", "unlock_all_weapons",
            "ammo_150", "ammo_250", "ammo_550", "ammo_1500", "ammo_3000", "ammo_5000" };
        Make<PELDERIXInAppPurchases>("PELDERIXInAppPurchases").SKUS =
            skus.Select(sku => new PELDERIXInAppPurchases.SKU { ID = "com.example.game." + sku }).ToArray();
    }

    public static void MainMenu()
    {
        SoundManager_Script sound = Make<SoundManager_Script>("SoundManager");
        sound.gameObject.AddComponent<AudioListener>();
        foreach (string source in new[] { "Music", "Ambience", "ButtonClicks", "Results", "Effects" })
        {
            Make<AudioSource>(source, sound.gameObject);
        }
        Clips(sound);

        Menus_Script_Handler menus = Make<Menus_Script_Handler>("Menus");
        menus.gameObject.AddComponent<Menus>();
        GameObject screen = menus.main_menu_screen = Make("main_menu_screen");
        menus.level = Enumerable.Range(1, 5).Select(n => Button("Level" + n, screen, () => menus.levelButtonPressed(n))).ToArray();
        sound.volumeSilder = Slider("volumeSilder", screen, sound.changeVolume);
        sound.musicSilder = Slider("musicSilder", screen, sound.changeMusic_Vol);
        menus.WeaponSelection = Make<WeaponSelectionScript>("WeaponSelection", null, false).gameObject;
        menus.WeaponSelection.GetComponent<WeaponSelectionScript>().weaponSlots = new[] { 3, 4, 5, 6, 7 };
        Make<InAppsPreferencesHandler>("InAppsPreferencesHandler").StoreButtons =
            Enumerable.Range(1, 6).Select(n => Make<Button>("StoreButtons" + n, screen).gameObject).ToArray();

        Canvas canvas = Make<Canvas>("Canvas");
        canvas.renderMode = RenderMode.ScreenSpaceCamera;
        RobotSelectionHandler r = Make<RobotSelectionHandler>("CharacterSelection", canvas.gameObject);
        GameObject rs = r.gameObject;
        r.stamina = Make<Image>("stamina", rs);
        r.health = Make<Image>("health", rs);
        r.energy = Make<Image>("energy", rs);
        r.power = Make<Image>("power", rs);
        r.staminaDetails = new[] { 0.4f, 0.55f, 0.7f, 0.9f };
        r.healthDetails = new[] { 0.5f, 0.6f, 0.75f, 0.95f };
        r.energyDetails = new[] { 0.3f, 0.5f, 0.65f, 0.85f };
        r.powerDetails = new[] { 0.45f, 0.6f, 0.8f, 1f };
        r.cost = Make<Text>("cost", rs);
        r.costDetails = new[] { 0, 2200, 3100, 5000 };
        r.totalCoinsText = Make<Text>("totalCoinsText", rs);
        r.robotSprites = Enumerable.Range(1, 4).Select(n => Make("robotSprites" + n, rs, false)).ToArray();
        r.selectedImage = Make("selectedImage", rs);
        r.selectButton = Button("selectButton", rs, r.SelectClicked);
        r.buyButton = Button("buyButton", rs, r.BuyClicked);
        r.buyButton.AddComponent<Image>();
        r.buyButton.AddComponent<Animation>();
        r.BuySprite = new Sprite("BuySprite");
        r.UnlockSprite = new Sprite("UnlockSprite");
        r.unloackAllButton = Button("unloackAllButton", rs, r.unlockAllButtonClicked);
        r.rightArrow = Button("rightArrow", rs, () => r.ArrowClicked(false));
        r.leftArrow = Button("leftArrow", rs, () => r.ArrowClicked(true));
        r.backButton = Button("backButton", rs, r.BackClicked);
        r.watchVideoButton = Button("watchVideoButton", rs, r.watchVideoToGetCoins);
        r.confirmationDialogue = Make("confirmationDialogue", rs, false);
        r.ConfirmationText = Make<Text>("ConfirmationText", r.confirmationDialogue);
        r.FreeOfCost = Make("FreeOfCost", r.confirmationDialogue, false);
        r.yesButton = Button("yesButton", r.confirmationDialogue, r.YesClicked);
        r.yesButton.AddComponent<Animation>();
        r.noButton = Button("noButton", r.confirmationDialogue, r.NoClicked);
        r.purchaseSuccessfulDialogue = Make("purchaseSuccessfulDialogue", rs, false);
        r.PurchaseText = Make<Text>("PurchaseText", r.purchaseSuccessfulDialogue);
        r.okButton = Button("okButton", r.purchaseSuccessfulDialogue, () => r.OkButtonClicked(false));
        r.okButton.AddComponent<Animation>();
        r.notEnoughCoinsDialogue = Make("notEnoughCoinsDialogue", rs, false);
        Button("notEnoughCoinsOk", r.notEnoughCoinsDialogue, () => r.OkButtonClicked(true));
        r.levelSelection = Make("levelSelection", rs, false);
        r.levelSelectionCam = Make("levelSelectionCam", rs, false);
    }

    public static void GamePlay()
    {
        Gameplay_Script_Handler g = Make<Gameplay_Script_Handler>("GameplayHandler");
        g.LevelRewards = new[] { 0, 500, 700, 900, 1100, 1300 };
        g.objectiveTexts = new[] { "Skydive to the landing zone", "Clear the area with your companion",
            "Escort your companion to the truck", "Take out the targets with the sniper", "Hold the base" };

        GameObject hud = Make("HUD");
        g.gp_1 = Make("gp_1", hud);
        Button("Pause", g.gp_1, g.pause_game_play);
        g.gp_2 = Make("gp_2", hud);
        g.gp_3 = Make("gp_3", hud);
        g.gp_4 = Make("gp_4", hud);
        g.CrossHair = Make("CrossHair", hud);
        g.EnemyCounterBar = Make("EnemyCounterBar", hud);
        g.TargetsKilled = Make<Text>("TargetsKilled", g.EnemyCounterBar);
        g.HealthBar = Make("HealthBar", hud);
        Image health = g.HealthBar.AddComponent<Image>();
        health.fillAmount = 0.75f;
        g.AmmoCounter = Make("AmmoCounter", hud);
        g.AmmoCounterBg = Make("AmmoCounterBg", hud);
        g.MiniMap = Make("MiniMap", hud, false);
        g.SimpleImage = Make<Image>("SimpleImage", hud);
        g.BoostImage = Make<Image>("BoostImage", hud, false);

        g.loadingScreenObject = Make("loadingScreenObject", null, false);
        g.objective_dailoug = Make("objective_dailoug", null, false);
        g.objectives = Make<Text>("objectives", g.objective_dailoug);
        Button("ObjectivesOk", g.objective_dailoug, () => { g.Ok_dailoug_pressed(); g.ShootingFun(true); });

        g.pause_dailoug = Make("pause_dailoug", null, false);
        Button("Resume", g.pause_dailoug, g.resume_game_play);
        Button("Restart", g.pause_dailoug, g.restart_game_play);
        Button("Home", g.pause_dailoug, g.home);
        Button("Ammo150", g.pause_dailoug, g.OneFiftyAmmosButton);
        Button("Ammo250", g.pause_dailoug, g.TwoFiftyAmmosButton);
        Button("Ammo550", g.pause_dailoug, g.FiveFiftyAmmosButton);
        Button("Ammo1500", g.pause_dailoug, g.FifteenHundredAmmosButton);
        Button("Ammo3000", g.pause_dailoug, g.threethousandAmmosButton);
        Button("Ammo5000", g.pause_dailoug, g.FiveThousandAmmosButton);

        g.level_fail = Make("level_fail", null, false);
        g.LevelFailReason = Make<Text>("LevelFailReason", g.level_fail, false).gameObject;
        g.LevelFailReason.GetComponent<Text>().text = "Your companion was killed";
        g.InappLevelFail = Make("InappLevelFail", g.level_fail);
        g.GodMode = Button("GodMode", g.InappLevelFail, g.GodModePressed);
        g.DoubleDamage = Button("DoubleDamage", g.InappLevelFail, g.DoubleDamagePressed);
        Button("Restart", g.level_fail, g.restart_game_play);
        Button("Home", g.level_fail, g.home);

        g.level_complete = Make("level_complete", null, false);
        StatsValueScriptOnLevComplete stats = g.level_complete.AddComponent<StatsValueScriptOnLevComplete>();
        stats.Stats = Enumerable.Range(1, 4).Select(n => Make("Stats" + n, g.level_complete, false)).ToArray();
        stats.HealthText = Make<Text>("HealthText", stats.Stats[0]);
        stats.HeadShotText = Make<Text>("HeadShotText", stats.Stats[1]);
        stats.KillCountText = Make<Text>("KillCountText", stats.Stats[2]);
        stats.AccuracyText = Make<Text>("AccuracyText", stats.Stats[3]);
        stats.Health = health;
        g.LevelRewardCash = Make<Text>("LevelRewardCash", g.level_complete).gameObject;
        Button("Next", g.level_complete, g.NextButtonNewForChest);
        Button("RateUs", g.level_complete, () => { g.rate_us_dialoug.SetActive(true); g.level_complete.SetActive(false); });
        g.rate_us_dialoug = Make("rate_us_dialoug", null, false);
        Button("Rate", g.rate_us_dialoug, g.rateUSButton);
        Button("NotNow", g.rate_us_dialoug, g.not_now_rate);

        g.Starting_Dialogue = Make<AnimationEventHandler>("Starting_Dialogue", null, false).gameObject;
        Button("Jump", g.Starting_Dialogue, () => { g.Starting_Dialogue.SetActive(false); g.ParachuteFun(true); }, false);
        g.ParachuteRigidBody = Make<Rigidbody>("ParachuteRigidBody").gameObject;
        g.ParachuteRigidBody.GetComponent<Rigidbody>().isKinematic = true;
        g.ScreenFader = Make("ScreenFader", null, false);
        g.CutsceneAudioHandler = Make<AudioSource>("CutsceneAudioHandler").gameObject;
        Clips(g.CutsceneAudioHandler.AddComponent<CutsceneSoundHandler>());
        g.ConversationDialogue = Make("ConversationDialogue", null, false);
        Make<Text>("ConversationText", g.ConversationDialogue);
        g.cutSceneParticles = Make("cutSceneParticles", null, false);
        g.secondcutsceneParticles = Make("secondcutsceneParticles", null, false);
        g.skipButton = Button("skipButton", null, () => { g.ParachuteFun(false); g.ShootingFun(false); }, false);

        g.ChestBox = Make("ChestBox", null, false);
        g.ChestBoxAnim = Make<Animation>("ChestBoxAnim", g.ChestBox);
        g.ChestBoxHead = Make("ChestBoxHead", g.ChestBoxAnim.gameObject);
        g.ChestBoxBase = Make("ChestBoxBase", g.ChestBoxAnim.gameObject);
        g.Sunshine = Make("Sunshine", g.ChestBox, false);
        g.TapToOpen = Make<Text>("TapToOpen", g.ChestBox, false);
        g.TapToOpen.text = "Tap to open";
        g.ChestBoxOpenButton = Button("ChestBoxOpenButton", g.ChestBox, g.ChestBoxOpener, false);
        g.ClaimButton = Button("ClaimButton", g.ChestBox, g.next_button_pressed, false);
        GameObject gun = Make("GunGroup", g.ChestBox, false);
        Make("Gun1", gun);
        Make("Gun2", gun);
        g.ChestBoxItems = new[] { Make("ChestBoxItems0", g.ChestBox, false), Make("ChestBoxItems1", g.ChestBox, false), gun,
            Make("GernadeGroup", g.ChestBox, false), Make("ChestBoxItems4", g.ChestBox, false), Make("ChestBoxItems5", g.ChestBox, false) };
        g.Swoosh = Make<AudioSource>("Swoosh", g.ChestBox);
        g.Reload = Make<AudioSource>("Reload", g.ChestBox);
        foreach (AudioSource source in new[] { g.Swoosh, g.Reload })
        {
            source.clip = new AudioClip(source.name);
            source.enabled = false;
        }

        g.totalLevels = new[] { Make("LevelUnused", null, false) }.Concat(Enumerable.Range(1, 5).Select(n => Level(n))).ToArray();
    }

    static GameObject Level(int n)
    {
        LevelModel level = Make<LevelModel>("Level" + n, null, false);
        GameObject root = level.gameObject;
        level.playerPos = Make("playerPos", root);
        level.playerPos.transform.position = new Vector3(10 * n, 2, 5);
        level.playerPos.transform.rotation = Quaternion.Euler(0, 30 * n, 0);
        level.Environment = Make("Environment", root, false);
        level.MainFPS = Make("MainFPS", root, false);
        level.player = Make<FPSPlayer>("player", level.MainFPS);
        level.player.gameObject.AddComponent<TacticalAI.TargetScript>().enabled = false;
        level.player.levelLoadFadeObj = Make<LevelLoadFade>("levelLoadFadeObj", level.player.gameObject).gameObject;
        PlayerWeapons weapons = Make<PlayerWeapons>("weaponObj", level.player.gameObject);
        level.player.weaponObj = weapons.gameObject;
        weapons.maxWeapons = 8;
        weapons.weaponOrder = new[] { "Gernades", "Knife", "M1911", "Shotgun", "MP5", "AK47", "M4", "Sniper" }
            .Select(name => Make<WeaponBehavior>(name, weapons.gameObject)).Select(w => { w.ammo = 60; return w.gameObject; }).ToArray();
        weapons.weaponOrder[2].GetComponent<WeaponBehavior>().haveWeapon = true;
        level.FirstWeapon = LevelModel.Weapons.M1911;
        level.GernadesIndex = 0;
        level.GernadesValue = 5;
        level.MGIndex = 6;
        level.SniperIndex = 7;
        level.charachters = Enumerable.Range(1, 4).Select(i => Make("charachters" + i, root, false)).ToArray();
        level.Enemies = Make("Enemies", root, false);
        foreach (string enemy in n == 3 ? new[] { "Enemy1", "HidingEnemy" } : new[] { "Enemy1", "Enemy2", "Enemy3" })
        {
            Make<AI>(enemy, level.Enemies);
        }
        switch (n)
        {
            case 1:
                level.hasCutScene = true;
                level.cutSceneObj = Make("cutSceneObj", root, false);
                Make<Animator>("DummyCampanion", level.cutSceneObj).gameObject.AddComponent<DummyCampanionHandler>();
                level.FirstLevelCutScene = Make("FirstLevelCutScene", root, false);
                LandingCharacter landing = Make<LandingCharacter>("LandingCharacter", root);
                landing.LandingChars = Enumerable.Range(1, 4).Select(i => Make("LandingChars" + i, landing.gameObject, false)).ToArray();
                Make<DestinationTriggered>("Destination", root);
                Make<LevelFail>("LevelFailTrigger", root);
                break;
            case 2:
                level.cutSceneObj = Make("cutSceneObj", root, false);
                level.CompanionObj = Make("CompanionObj", root, false);
                break;
            case 3:
                level.haveGernade = true;
                HideableSitAI hiding = level.Enemies.transform.GetChild(1).gameObject.AddComponent<HideableSitAI>();
                hiding.EnemyAnimator = hiding.gameObject.AddComponent<Animator>();
                hiding.EnemyAnimator.SetBool("InTrigger", true);
                AIAlert alert = Make<AIAlert>("AIAlert", root);
                alert._RFPSenemiesModern = Enumerable.Range(1, 3).Select(i => Make<AI>("AlertEnemy" + i, level.Enemies, false)).ToList();
                alert._RFPSenemiesModern.ForEach(enemy => enemy.gameObject.AddComponent<TimeScript>());
                alert.CampanionOnWP = level.CompanionObj = Make<Animation>("CampanionOnWP", root, false).gameObject;
                alert.CampanionOnWP.AddComponent<SWS.splineMove>();
                alert.NotifierImageObj = Make<Text>("NotifierImageObj", root, false).gameObject;
                alert.Timer = Make("Timer", root);
                Make<Text>("GernadeCount", root).gameObject.AddComponent<GernadeCountHandler>().Ref =
                    weapons.weaponOrder[level.GernadesIndex].GetComponent<WeaponBehavior>();
                break;
            case 4:
                level.isSniperlevel = true;
                break;
            case 5:
                level.haveMachiingun = true;
                break;
        }
        level.TotalNoEnemies = level.Enemies.GetComponentsInChildren<AI>(true).Length;
        return root;
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
        }
        go.SetActive(active);
        return go;
    }

    static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    static GameObject Button(string name, GameObject parent, UnityAction onClick, bool active = true)
    {
        Button button = Make<Button>(name, parent, active);
        button.onClick.AddListener(onClick);
        return button.gameObject;
    }

    static Slider Slider(string name, GameObject parent, UnityAction onChange)
    {
        Slider slider = Make<Slider>(name, parent);
        slider.onValueChanged.AddListener(value => onChange());
        return slider;
    }

    // Every AudioClip field gets a blank clip named after it.
    static void Clips(Component holder)
    {
        foreach (FieldInfo field in holder.GetType().GetFields().Where(f => f.FieldType == typeof(AudioClip)))
        {
            field.SetValue(holder, new AudioClip(field.Name));
        }
    }
}
