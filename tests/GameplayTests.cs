/*
 * Plays levels end to end through host commands and checks what is shown, printed and saved. A
 * level is entered with StartLevel, its objectives are dismissed with ObjectivesOk, and enemies
 * fall through EnemiesKilled events. Time passes only through wait commands, so each pair of waits
 * brackets a delay: the HUD buttons come 0.5 s after ObjectivesOk, and a result dialog comes
 * between 1.9 and 2.1 s after the deciding event. Purchases are checked both with the store
 * answering unpaid and, once answersPaid is set, paid.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// A level from its start to its end, its dialogs, purchases and ads.
public class GameplayTests : GameTest
{
    [Fact]
    public void LevelStartsBehindTheLoadingScreenWithPlayerWeaponsCharacterAndCounter()
    {
        // Robot 2 is owned and two right-arrow steps land on it, so characterPrefs becomes 2. At
        // 0.1 s the loading screen still hides the objectives, and it is gone by 2.1 s.
        PlayerPrefs.SetInt(MyGameConstants.unlockedLevelPref, 2);
        PlayerPrefs.SetInt(MyGameConstants.RobotSelectionFirstTime, 1);
        PlayerPrefs.SetInt(MyGameConstants.robot2, 1);
        PlayerPrefs.SetInt(MyGameConstants.equippedWeapon, 5);
        Play("wait 0.1", "click Level2", "click rightArrow", "click rightArrow", "click selectButton", "wait 0.1");
        Assert.Equal(2, Pref(MyGameConstants.characterPrefs));
        Assert.True(Shown("loadingScreenObject"));
        Assert.False(Shown("objective_dailoug"));

        string level = Play("wait 2", "look objective_dailoug", "look Level2", "look HUD");
        Assert.False(Shown("loadingScreenObject"));
        Assert.Contains("objectives \"Clear the area with your companion\"", level);
        Assert.Contains("TargetsKilled \"0 / 3\"", level);
        // A characterPrefs of 2 shows charachters3 and leaves charachters1 hidden.
        Assert.Contains("charachters3", level);
        Assert.DoesNotContain("charachters1", level);
        // With equipped pref 5 and no gun bought, M1911 is printed directly under weaponObj at
        // that indent, and the player holds 60 rounds.
        Assert.Contains("weaponObj\n        M1911\n", level);
        // Positions are compared as formatted strings, so float noise below the printed precision
        // does not fail the check.
        Assert.Equal(new Vector3(20, 2, 5).ToString(), GameObject.Find("player").transform.position.ToString());
        Assert.Equal(60, Get<FPSPlayer>("player").WeaponBehaviorComponent.ammo);
    }

    [Fact]
    public void ObjectivesOkShowsEnemiesAndCompanionThenTheButtonsAfterHalfASecond()
    {
        StartLevel(3);
        Play("click ObjectivesOk");
        Assert.False(Shown("objective_dailoug"));
        Assert.True(Shown("Enemies"));
        Assert.True(Shown("CampanionOnWP"));
        Assert.True(Shown("MiniMap"));
        Assert.False(Shown("Pause"));
        Play("wait 0.5");
        Assert.True(Shown("Pause"));
        Assert.True(Shown("gp_3"));
    }

    [Fact]
    public void PauseAndEscapeFreezeTheLevelResumeRestartsItRestartAndHomeLeave()
    {
        // Pausing stops Enemy1's AI and flags the player at once, but time scale falls near zero
        // only after another 0.5 s.
        StartLevel(4);
        Play("click ObjectivesOk", "wait 0.5", "click Pause");
        Assert.True(Shown("pause_dailoug"));
        Assert.False(Get<AI>("Enemy1").enabled);
        Assert.True(Get<FPSPlayer>("player").paused);
        Play("wait 0.5");
        Assert.True(Time.timeScale < 0.001f);

        Play("click Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("pause_dailoug"));
        Assert.True(Get<AI>("Enemy1").enabled && Get<AI>("Enemy1").spawned);
        Assert.False(Get<FPSPlayer>("player").paused);
        // A Resume inside that 0.5 s leaves time scale at 1 once the delay has passed, so the late
        // freeze never lands.
        Play("click Pause", "click Resume", "wait 0.5");
        Assert.Equal(1, Time.timeScale);

        // Escape opens the same pause dialog. Restart goes back to the loading screen, and Home
        // returns to the menu with time running again.
        Play("key Escape");
        Assert.True(Shown("pause_dailoug"));
        Play("click Restart", "wait 0.1");
        Assert.True(Shown("loadingScreenObject"));
        Assert.False(Shown("pause_dailoug"));

        Play("wait 2", "key Escape", "click Home", "wait 0.1");
        Assert.True(Shown("main_menu_screen"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void LastKillCompletesTheLevelWithUnlockRewardStatsAndAnInterstitial()
    {
        // Level 4 needs three kills. After the third, the complete dialog is not up at 1.9 s but
        // is at 2.1 s; it pays 1100 from zero cash and raises the unlock from 4 to 5.
        StartLevel(4);
        Play("click ObjectivesOk");
        Assert.Contains("TargetsKilled \"2 / 3\"", Kills(4, 2) + Play("look HUD"));
        Kills(4, 1);
        Play("wait 1.9");
        Assert.False(Shown("level_complete"));
        string complete = Play("wait 0.2", "look level_complete");
        Assert.Contains("LevelRewardCash \"1100\"", complete);
        Assert.Contains("KillCountText \"3\"", complete);
        // The health text keeps a trailing space after the percent sign.
        Assert.Contains("HealthText \"75 % \"", complete);
        Assert.False(Shown("Level4"));
        Assert.Equal(5, Pref(MyGameConstants.unlockedLevelPref));
        Assert.Equal(1100, MyGameConstants.getCash());

        // The interstitial follows the dialog by between 1.5 and 1.7 s, that is 3.6 to 3.8 s after
        // the last kill.
        Assert.DoesNotContain("interstitial shown", Play("wait 1.5"));
        Assert.Contains("interstitial shown", Play("wait 0.2"));
    }

    [Fact]
    public void CompanionDeathFailsWithItsReasonAndLocksOwnedPurchases()
    {
        // GodMode is marked owned beforehand, so the fail dialog disables its button, while
        // DoubleDamage, not owned, stays clickable.
        PlayerPrefs.SetInt(MyGameConstants.GodMode, 1);
        StartLevel(2);
        Play("click ObjectivesOk", "event GameplayHandler CompanionDied", "wait 1.9");
        Assert.False(Shown("level_fail"));
        string failed = Play("wait 0.2", "look level_fail");
        Assert.Contains("LevelFailReason \"Your companion was killed\"", failed);
        Assert.Contains("GodMode (not interactable)", failed);
        Assert.DoesNotContain("DoubleDamage (not interactable)", failed);
        Assert.False(Shown("Level2"));
        Assert.Contains("Results plays levelFail", Play("look SoundManager"));
    }

    [Fact]
    public void PlayerDeathFailsWithoutTheCompanionReason()
    {
        // The player's death gives no reason text, and failing leaves the unlock at 5, the value
        // StartLevel wrote.
        StartLevel(5);
        Play("click ObjectivesOk", "event GameplayHandler PlayerDied", "wait 2.1");
        Assert.True(Shown("level_fail"));
        Assert.False(Shown("LevelFailReason"));
        Assert.Equal(5, Pref(MyGameConstants.unlockedLevelPref));
    }

    [Fact]
    public void GrenadeChestOpensRevealsAndClaims()
    {
        // Level 3 needs five kills. The chest head is still up 4.5 s after opening and gone by 4.7
        // s, with the grenade group at scale 3; Claim then leads to the menu.
        StartLevel(3);
        Play("click ObjectivesOk");
        Kills(3, 5);
        Play("wait 4", "click Next");
        Assert.True(Shown("GernadeGroup"));
        Assert.False(Shown("CrossHair"));
        Assert.Contains("TapToOpen \"Gernade Available\"", Play("click ChestBoxOpenButton", "look ChestBox"));
        Assert.Contains("ChestBoxAnim animation Opening", Play("look ChestBox"));
        Play("wait 4.5");
        Assert.False(Shown("ClaimButton"));
        Assert.True(Shown("ChestBoxHead"));
        Play("wait 0.2");
        Assert.False(Shown("ChestBoxHead"));
        Assert.Equal(3, GameObject.Find("GernadeGroup").transform.localScale.x);
        Play("click ClaimButton", "wait 0.1");
        Assert.True(Shown("main_menu_screen"));
    }

    [Fact]
    public void GunChestReloadsAndTurnsTheGun()
    {
        // Skipping the cutscene first lets three kills end level 2. By 4.7 s the gun chest hides
        // its prompt, plays Reload and turns Gun2 to 90 degrees on y.
        StartLevel(2);
        Play("click ObjectivesOk", "click skipButton");
        Kills(2, 3);
        Play("wait 2.1", "click Next");
        Assert.Contains("TapToOpen \"New Weapon Available\"", Play("click ChestBoxOpenButton", "look ChestBox"));
        Play("wait 4.7");
        Assert.False(Shown("TapToOpen"));
        Assert.True(Get<AudioSource>("Reload").isPlaying);
        Assert.Equal(90, GameObject.Find("Gun2").transform.localRotation.eulerAngles.y);
        Assert.True(Shown("ClaimButton"));
    }

    [Fact]
    public void NextGoesBackToTheMainMenuWithTheNewLevelOpen()
    {
        // With no coins, Next goes to the menu rather than the selection, leaving
        // characterSelection at 0 and Level5 clickable.
        StartLevel(4);
        Play("click ObjectivesOk");
        Kills(4, 3);
        Play("wait 4", "click Next", "wait 0.1");
        Assert.True(Shown("main_menu_screen"));
        Assert.False(Shown("CharacterSelection"));
        Assert.Equal(0, Pref(MyGameConstants.characterSelection));
        Assert.DoesNotContain("Level5 (not interactable)", Play("look main_menu_screen"));
        Assert.Contains("Music plays mmSound", Play("look SoundManager"));
    }

    [Fact]
    public void UnpaidPurchasesChangeNothingAndAmmoPacksRestartTime()
    {
        // With purchases unpaid, an ammo pack still brings time scale back to 1 from the pause.
        // Ammo stays at 60, and neither fail-screen item is saved or disabled.
        StartLevel(4);
        Play("click ObjectivesOk", "wait 0.5", "click Pause", "wait 0.5", "click Ammo1500");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(60, Get<FPSPlayer>("player").WeaponBehaviorComponent.ammo);

        Play("click Resume", "event GameplayHandler PlayerDied", "wait 2.1", "click GodMode", "click DoubleDamage");
        Assert.Equal(0, Pref(MyGameConstants.GodMode));
        Assert.Equal(0, Pref(MyGameConstants.DoubleDamage));
        Assert.DoesNotContain("(not interactable)", Play("look level_fail"));
    }

    [Fact]
    public void PaidPurchasesApplyEachItem()
    {
        // With answersPaid set, each pack adds its size: 60 + 150 + 250 + 550 + 1500 + 3000 + 5000
        // = 10510.
        StartLevel(4);
        PELDERIXInAppPurchases.instance.answersPaid = true;
        Play("click ObjectivesOk", "wait 0.5", "click Pause", "wait 0.5");
        foreach (string pack in new[] { "Ammo150", "Ammo250", "Ammo550", "Ammo1500", "Ammo3000", "Ammo5000" })
        {
            Play("click " + pack);
        }
        Assert.Equal(60 + 150 + 250 + 550 + 1500 + 3000 + 5000, Get<FPSPlayer>("player").WeaponBehaviorComponent.ammo);

        Play("click Resume", "event GameplayHandler PlayerDied", "wait 2.1", "click GodMode", "click DoubleDamage");
        Assert.Equal(1, Pref(MyGameConstants.GodMode));
        Assert.Equal(1, Pref(MyGameConstants.DoubleDamage));
        string failed = Play("look level_fail");
        Assert.Contains("GodMode (not interactable)", failed);
        Assert.Contains("DoubleDamage (not interactable)", failed);
    }

    [Fact]
    public void RateUsOpensTheStorePageAndNotNowGoesBack()
    {
        StartLevel(4);
        Play("click ObjectivesOk");
        Kills(4, 3);
        // Rate prints the store page it opens. NotNow closes the dialog and leaves level_complete
        // showing.
        Play("wait 2.1", "click RateUs");
        Assert.True(Shown("rate_us_dialoug"));
        Assert.Contains("open market://details?id=com.example.game", Play("click Rate"));
        Play("click NotNow");
        Assert.False(Shown("rate_us_dialoug"));
        Assert.True(Shown("level_complete"));
    }

    [Fact]
    public void BoostTurnsTheScreenColourUpAndDown()
    {
        // The two boost events swap which of BoostImage and SimpleImage is shown.
        StartLevel(4);
        Play("event GameplayHandler ScreenColorDown");
        Assert.True(Shown("BoostImage"));
        Assert.False(Shown("SimpleImage"));
        Play("event GameplayHandler ScreenColorUp");
        Assert.True(Shown("SimpleImage"));
        Assert.False(Shown("BoostImage"));
    }

    [Fact]
    public void InterstitialsGoThroughTheAdapterAndStopOnceAdsAreRemoved()
    {
        // The suffix is CONSOLIADS (4) under Default (1), with session and failover both 0. The
        // pause interstitial adds one request and one impression; with removeAdsPref set, the fail
        // path shows no big banner and the request count stays 1.
        const string Counted = "_AdNetworkType_4_SceneType_1_SS_0_FO_0";
        StartLevel(4);
        Play("click ObjectivesOk", "wait 0.5", "click Pause");
        Assert.Equal(0, Pref("Req" + Counted));
        Assert.Contains("interstitial shown", Play("wait 0.5"));
        Assert.Equal(1, Pref("Req" + Counted));
        Assert.Equal(1, Pref("Imp" + Counted));

        PlayerPrefs.SetInt(MyGameConstants.removeAdsPref, 1);
        Play("click Resume", "event GameplayHandler PlayerDied", "wait 2.1");
        Assert.DoesNotContain("ConsoliAds: big banner shown", Play("wait 2"));
        Assert.Equal(1, Pref("Req" + Counted));
    }
}
