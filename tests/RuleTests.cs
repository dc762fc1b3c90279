/*
 * Pins the game rules through prefs set before the program is driven. These are which gun a level
 * starts with, when levels unlock and cash is paid, and how coins decide which character the
 * selection offers. The rows imply characters costing 2200, 3100 and 5000, in order.
 */
using UnityEngine;
using Xunit;

// The rules the game rests on: the first weapon, unlocking, the reward, the character hint and
// bands, and buying characters.
public class RuleTests : GameTest
{
    [Theory]
    [InlineData(2, 6, 4, 4)]   // M4 and AK47 not owned, MP5 owned
    [InlineData(2, 3, -1, 2)]  // Shotgun not owned: the owned M1911
    [InlineData(2, 1, -1, 1)]  // the knife is taken unchecked
    [InlineData(2, 9, -1, 2)]  // an unknown pref keeps the inspector's M1911
    [InlineData(4, 7, -1, 7)]  // the sniper level grants the sniper
    public void FirstWeaponFallsBackToTheNextOwnedGun(int level, int equipped, int ownedSlot, int firstWeapon)
    {
        // The equipped pref and one owned slot are written before the level starts. The chosen
        // index must also be the weapon the player's behaviour component sits on.
        PlayerPrefs.SetInt(MyGameConstants.equippedWeapon, equipped);
        PlayerPrefs.SetInt(MyGameConstants.weaponsPref + ownedSlot, 1);
        StartLevel(level);
        Assert.Equal(firstWeapon, Get<PlayerWeapons>("weaponObj").firstWeapon);
        Assert.Same(Get<PlayerWeapons>("weaponObj").weaponOrder[firstWeapon], Get<FPSPlayer>("player").WeaponBehaviorComponent.gameObject);
    }

    [Fact]
    public void ReplayingALowerLevelUnlocksNothing()
    {
        // The unlock only rises: completing 4 with 5 unlocked leaves 5.
        PlayerPrefs.SetInt(MyGameConstants.unlockedLevelPref, 5);
        StartLevel(4);
        Play("click ObjectivesOk");
        Kills(4, 3);
        Play("wait 2.1");
        Assert.True(Shown("level_complete"));
        Assert.Equal(5, Pref(MyGameConstants.unlockedLevelPref));
    }

    [Fact]
    public void RewardIsPaidOnceHoweverOftenCompleteAndFailAreCalled()
    {
        StartLevel(5);
        // The first complete call pays 1300 for level 5 and unlocks 6. Repeated complete calls and
        // later fail or death calls change neither value, and the complete dialog stays up.
        Play("event GameplayHandler level_complete_dailoug", "event GameplayHandler level_complete_dailoug",
            "event GameplayHandler level_fail_dailoug", "event GameplayHandler AllEnemiesKilled", "event GameplayHandler PlayerDied", "wait 2.1");
        Assert.Equal(1300, MyGameConstants.getCash());
        Assert.Equal(6, Pref(MyGameConstants.unlockedLevelPref));
        Assert.True(Shown("level_complete"));
        Assert.False(Shown("level_fail"));
    }

    [Theory]
    [InlineData(2200, 0, 1)]
    [InlineData(2199, 0, 0)]
    [InlineData(3100, 1, 1)]
    [InlineData(5000, 2, 1)]
    [InlineData(4999, 2, 0)]
    [InlineData(9999, 3, 0)]
    public void NextHintsTheSelectionWhenTheCoinsCoverACharacterNotOwned(int cash, int owned, int hint)
    {
        // The first owned robots are marked owned, and the hint is set when cash covers the next
        // one. For example, one owned and 3100 reaches the 3100 character, while two owned and
        // 4999 falls short of 5000.
        string[] robots = { MyGameConstants.robot1, MyGameConstants.robot2, MyGameConstants.robot3 };
        for (int i = 0; i < owned; i++)
        {
            PlayerPrefs.SetInt(robots[i], 1);
        }
        StartLevel(4);
        MyGameConstants.SetCash(cash);
        // Coming_From_GP becomes Yes whether or not a hint is given.
        Play("event GameplayHandler next_button_pressed");
        Assert.Equal(hint, Pref(MyGameConstants.characterSelection));
        Assert.Equal("Yes", PlayerPrefs.GetString("Coming_From_GP"));
    }

    [Theory]
    [InlineData(2199, "0")]
    [InlineData(2200, "2200")]
    [InlineData(4999, "3100")]
    [InlineData(5000, "5000")]
    public void ReturningSelectionStepsToTheCharacterTheCoinsReach(int cash, string cost)
    {
        // On return, the selection shows the dearest character the cash reaches: 4999 stops at
        // 3100, and below 2200 it shows cost 0.
        PlayerPrefs.SetInt(MyGameConstants.RobotSelectionFirstTime, 1);
        PlayerPrefs.SetString("Coming_From_GP", "Yes");
        PlayerPrefs.SetInt(MyGameConstants.characterSelection, 1);
        MyGameConstants.SetCash(cash);
        Assert.Contains("cost \"" + cost + "\"", Play("wait 0.1", "look CharacterSelection"));
    }

    [Fact]
    public void BuyingWithTooFewCoinsShowsNotEnoughCoinsAndTakesNothing()
    {
        // 2199 is one short of 2200, so yes shows the not-enough dialog, takes no coins and leaves
        // Buy available after Ok.
        PlayerPrefs.SetInt(MyGameConstants.RobotSelectionFirstTime, 1);
        MyGameConstants.SetCash(2199);
        Play("wait 0.1", "click Level1", "click rightArrow", "click buyButton", "click yesButton");
        Assert.True(Shown("notEnoughCoinsDialogue"));
        Assert.False(Shown("purchaseSuccessfulDialogue"));
        Assert.Equal(2199, MyGameConstants.getCash());
        Assert.Equal(0, Pref(MyGameConstants.robot1));
        Play("click notEnoughCoinsOk");
        Assert.False(Shown("notEnoughCoinsDialogue"));
        Assert.True(Shown("buyButton"));
    }

    [Fact]
    public void TutorialUnlockIsFreeAndShownOnlyOnce()
    {
        // The tutorial's unlock is free: cash stays 1000 and robot1 stays 0. On the next visit
        // nothing is locked.
        MyGameConstants.SetCash(1000);
        string tutorial = Play("wait 0.1", "click Level1", "click buyButton", "look confirmationDialogue", "click yesButton", "look purchaseSuccessfulDialogue");
        Assert.Contains("ConfirmationText \"You want to unlock this character?\"", tutorial);
        Assert.Contains("FreeOfCost", tutorial);
        Assert.Contains("PurchaseText \"Character Unlocked!\"", tutorial);
        Assert.Equal(1000, MyGameConstants.getCash());
        Assert.Equal(0, Pref(MyGameConstants.robot1));

        Assert.DoesNotContain("not interactable", Play("click okButton", "click backButton", "click Level1", "look CharacterSelection"));
    }
}
