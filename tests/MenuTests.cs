/*
 * Checks the screens before a level. It covers the splash movie, sound settings kept in
 * PlayerPrefs, level buttons gated by the unlock pref, and the character selection with its
 * first-visit tutorial. It also covers buying, coin rewards and store buttons locked by what is
 * owned. Cash moves through MyGameConstants, and a return from gameplay with enough coins opens
 * the selection instead of the menu.
 */
using UnityEngine;
using Xunit;

// The splash, the main menu, the character selection and the store buttons.
public class MenuTests : GameTest
{
    [Fact]
    public void SplashPlaysTheFirstFlaggedMovieThenOpensTheMenu()
    {
        // Even with whiplashSplash set, the splash plays Vital.mp4, never names Whiplash.mp4, and
        // gives way to the menu within 0.1 s.
        Get<SplashVideo>("SplashVideo").whiplashSplash = true;
        string printed = Play("wait 0.1");
        Assert.Contains("play movie Vital.mp4", printed);
        Assert.DoesNotContain("Whiplash.mp4", printed);
        Assert.True(Shown("main_menu_screen"));
        Assert.False(Shown("SplashVideo"));
    }

    [Fact]
    public void SoundSettingsAreRestoredChangedAndSaved()
    {
        // Saved volumes reach the sliders and sources on start. The fx value then drives three
        // sources and the music value drives one, and each change is written back to its pref.
        PlayerPrefs.SetFloat(MyGameConstants.fxVolume, 0.3f);
        PlayerPrefs.SetFloat(MyGameConstants.musicVolume, 0.6f);
        string menu = Play("wait 0.1", "look main_menu_screen", "look SoundManager");
        Assert.Contains("volumeSilder value 0.3", menu);
        Assert.Contains("musicSilder value 0.6", menu);
        Assert.Contains("Music plays mmSound", menu);
        Assert.Equal(0.3f, Get<AudioSource>("Effects").volume);

        Play("event volumeSilder Set 0.5", "event musicSilder Set 0.2");
        Assert.Equal(0.5f, PlayerPrefs.GetFloat(MyGameConstants.fxVolume));
        Assert.Equal(0.2f, PlayerPrefs.GetFloat(MyGameConstants.musicVolume));
        foreach (string source in new[] { "ButtonClicks", "Results", "Effects" })
        {
            Assert.Equal(0.5f, Get<AudioSource>(source).volume);
        }
        Assert.Equal(0.2f, Get<AudioSource>("Music").volume);
        Assert.Contains("ButtonClicks plays buttonClick", Play("click Level1", "look SoundManager"));
    }

    [Fact]
    public void OnlyUnlockedLevelsCanBeChosenAndTheChoiceOpensTheSelection()
    {
        // With 3 unlocked, Level4 only prints that it is not interactable. Level3 stores itself as
        // the current level and swaps the menu for the selection.
        PlayerPrefs.SetInt(MyGameConstants.unlockedLevelPref, 3);
        Assert.Contains("Level4 is not interactable", Play("wait 0.1", "click Level4"));
        Assert.True(Shown("main_menu_screen"));

        Play("click Level3");
        Assert.Equal(3, Pref(MyGameConstants.currentLevelPref));
        Assert.True(Shown("CharacterSelection"));
        Assert.False(Shown("main_menu_screen"));
    }

    [Fact]
    public void CharacterSelectionRunsTheTutorialThenBrowsesBuysAndStartsTheLevel()
    {
        // RobotSelectionFirstTime is unset, so the tutorial locks Back until its free unlock is
        // taken through buy, yes and ok.
        MyGameConstants.SetCash(2500);
        string tutorial = Play("wait 0.1", "click Level1", "look CharacterSelection", "click backButton");
        Assert.Contains("backButton (not interactable)", tutorial);
        Assert.Contains("backButton is not interactable", tutorial);
        Play("click buyButton", "click yesButton", "click okButton");

        // The next character costs 2200 with stamina 0.55. Buying it at 2500 leaves 300 and sets
        // the robot1 pref.
        string browsed = Play("click rightArrow", "look CharacterSelection");
        Assert.Contains("cost \"2200\"", browsed);
        Assert.Contains("robotSprites2", browsed);
        Assert.Contains("stamina fill 0.55", browsed);
        Assert.Contains("leftArrow", browsed);

        Assert.Contains("You want to buy this character?", Play("click buyButton", "look confirmationDialogue"));
        Play("click noButton");
        Assert.False(Shown("confirmationDialogue"));
        Play("click buyButton", "click yesButton");
        Assert.True(Shown("purchaseSuccessfulDialogue"));
        Assert.Equal(300, MyGameConstants.getCash());
        Assert.Equal(1, Pref(MyGameConstants.robot1));
        Assert.Contains("totalCoinsText \"300\"", Play("click okButton", "look CharacterSelection"));

        // At 300 coins, Unlock All changes nothing. Watching a video then adds 400, giving 700 in
        // cash and 400 coins earned.
        Play("click unloackAllButton");
        Assert.Equal(0, Pref(MyGameConstants.robot2));
        Assert.True(Shown("unloackAllButton"));

        Play("click watchVideoButton");
        Assert.Equal(700, MyGameConstants.getCash());
        Assert.Equal(400, Pref(MyGameConstants.totalCoinsEarned));

        // characterPrefs takes the index of the character on screen, here 1, and the GamePlay
        // scene loads.
        Play("click selectButton", "wait 0.1");
        Assert.Equal(1, Pref(MyGameConstants.characterPrefs));
        Assert.Equal("GamePlay", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void BackLeavesTheSelectionForTheMainMenu()
    {
        PlayerPrefs.SetInt(MyGameConstants.RobotSelectionFirstTime, 1);
        Play("wait 0.1", "click Level1", "click backButton");
        Assert.True(Shown("main_menu_screen"));
        Assert.False(Shown("CharacterSelection"));
    }

    [Fact]
    public void ComingBackWithCoinsForAnUnownedCharacterOpensTheSelectionOnIt()
    {
        // 3000 plus level 4's 1100 reward gives 4100, enough for the 3100 character. Next
        // therefore opens the selection on it, and Coming_From_GP ends as No.
        MyGameConstants.SetCash(3000);
        StartLevel(4);
        Play("click ObjectivesOk");
        Kills(4, 3);
        Play("wait 4", "click Next", "wait 0.1");
        Assert.Equal(4100, MyGameConstants.getCash());
        Assert.True(Shown("CharacterSelection"));
        Assert.Contains("cost \"3100\"", Play("look CharacterSelection"));
        Assert.True(Shown("robotSprites3"));
        Assert.Equal("No", PlayerPrefs.GetString("Coming_From_GP"));
    }

    [Fact]
    public void StoreButtonsAreDisabledForWhatIsOwned()
    {
        // With GodMode, remove-ads, six levels and weapon slots 3 to 7 owned, buttons 1, 3, 4 and
        // 6 lock while 2 and 5 stay usable.
        PlayerPrefs.SetInt(MyGameConstants.GodMode, 1);
        PlayerPrefs.SetInt(MyGameConstants.removeAdsPref, 1);
        PlayerPrefs.SetInt(MyGameConstants.unlockedLevelPref, 6);
        for (int slot = 3; slot <= 7; slot++)
        {
            PlayerPrefs.SetInt(MyGameConstants.weaponsPref + slot, 1);
        }
        string menu = Play("wait 0.1", "look main_menu_screen");
        foreach (string locked in new[] { "StoreButtons1", "StoreButtons3", "StoreButtons4", "StoreButtons6" })
        {
            Assert.Contains(locked + " (not interactable)", menu);
        }
        Assert.DoesNotContain("StoreButtons2 (not interactable)", menu);
        Assert.DoesNotContain("StoreButtons5 (not interactable)", menu);
    }
}
