/*
 * Runs one gameplay scene. On wake it reads the chosen level number from PlayerPrefs, switches on
 * that entry of totalLevels, shows a two-second loading screen, then opens either the objective
 * dialog or the level's cut scene. Pause and resume toggle the level's player and AI components
 * along with the time scale. LevelOver waits, then opens the fail or complete dialog, and a shared
 * flag lets only the first of these run. Completion unlocks the next level and pays a reward. For
 * levels 2 and 3, Next first opens a chest reveal; otherwise it loads MainMenu. Purchase buttons
 * call handlerIAPItem, and results come back through PurchaseSuccessful and PurchaseFailed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ConsoliDLL;
using UtilitisLibrary;


/// <summary>
/// Implementing IGSSInAppPurchases lets this object be passed as the receiver in handlerIAPItem, so
/// the purchase results arrive in PurchaseSuccessful and PurchaseFailed below.
/// </summary>
public class Gameplay_Script_Handler : MonoBehaviour, IGSSInAppPurchases {
    [Header("### Objective Screen ###")]
    public GameObject objective_dailoug;
    public Text objectives;
    public bool showingPrimaryObjectives;
    /// <summary>
    /// Indexed by level number minus one, so level 3 shows objectiveTexts[2], while totalLevels,
    /// LevelRewards and ChestBoxItems are indexed by the level number itself.
    /// </summary>
    public string[] objectiveTexts;

    [Header("### Assign Gameplay Button ###")]
    public GameObject gp_1;
    public GameObject gp_2;
    public GameObject gp_3;
    public GameObject gp_4;

    [Header("### Loading Screen ###")]
    public GameObject loadingScreenObject;

    [Header("### Level Paused Dialoug ###")]
    public GameObject pause_dailoug;

    [Header("### Level Failed Dialoug ###")]
    public GameObject level_fail;

    [Header("### Level Complete Dialoug ###")]
    public GameObject level_complete;
    [Header("### Total Levels in Scene ###")]
    public GameObject[] totalLevels;
    /// <summary>
    /// Cash paid on completion, looked up by level number: finishing level 3 adds LevelRewards[3]
    /// to the stored cash and shows that number on LevelRewardCash.
    /// </summary>
    public int[] LevelRewards;
    public GameObject LevelRewardCash;

    [Header("### Other Gameplay Variables ###")]
    public bool level_complete_or_fail_event;
    /// <summary>
    /// Set by the first call to showAds, so the result interstitial is requested at most once per
    /// scene load.
    /// </summary>
    public bool displayAdsOnce;
    /// <summary>
    /// Setting either test flag, for example from the Inspector, makes LateUpdate clear it and open
    /// the matching dialog once.
    /// </summary>
    public bool level_complete_test;
    public bool level_fail_test;
    public GameObject rate_us_dialoug;
    public int selectedLevel_Prefs, unlockedLevel_Prefs;
    public Text TargetsKilled;
    public GameObject MiniMap;
    public GameObject GodMode, DoubleDamage, InappLevelFail;
    public GameObject Starting_Dialogue, LevelFailReason;
    /// <summary>
    /// Static handle to the instance that woke last, assigned in Awake so other scripts can reach
    /// this handler.
    /// </summary>
    public static Gameplay_Script_Handler gsh;
    public GameObject ParachuteRigidBody, ScreenFader, CrossHair, EnemyCounterBar, HealthBar, AmmoCounter, AmmoCounterBg,
    CutsceneAudioHandler, ConversationDialogue, cutSceneParticles, skipButton, secondcutsceneParticles;
    [Header("### ChestBox ###")]
    public GameObject ChestBox;
    public Animation ChestBoxAnim;
    public GameObject ChestBoxOpenButton, ClaimButton, Sunshine, ChestBoxBase, ChestBoxHead;
    public GameObject[] ChestBoxItems;
    public AudioSource Swoosh, Reload;
    public Text TapToOpen;
    public bool DiverInTrigger;

    [Header("### Boost ###")]
    public Image BoostImage;
    [Header("### Boost ###")]
    public Image SimpleImage;

    /// <summary>
    /// Hold the running cut-scene coroutines so the stop branches of ParachuteFun and ShootingFun
    /// can end them.
    /// </summary>
    Coroutine parachuteRoutine, companionRoutine;

    [Header("### Hide ###")]
    public bool allowMouseInput = true;
    void Awake() {
        // Assigned first so the static handle is set before the level object is switched on below.
        gsh = this;
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.playMusic_Sound(SoundManager_Script._instance.gpSound);
            SoundManager_Script._instance.gameObject.GetComponent<AudioListener>().enabled = true;
        }

        // The default of 1 means a first run with no stored level plays level 1.
        selectedLevel_Prefs = PlayerPrefs.GetInt(MyGameConstants.currentLevelPref, 1);
        Debug.Log("Hide Banner and Log Screen Event Call Sent");
        CustomAnalytics.logLevelStarted("User started playing ", selectedLevel_Prefs.ToString());
        CustomAnalytics.logDesignEvent("User_Started_Playing_" + selectedLevel_Prefs.ToString());
        AdsUtility.hideBanner();
        unlockedLevel_Prefs = PlayerPrefs.GetInt(MyGameConstants.unlockedLevelPref, 1);
        //Make to make the game play timer running
        Time.timeScale = 1;
        PlayerPrefs.SetInt("ChartBoastPart", 1);
        // A level number at or beyond the array length leaves every level inactive, but
        // loadScreenDisplay still indexes totalLevels with the same number.
        if (selectedLevel_Prefs < totalLevels.Length) {
            loadNextLevel(selectedLevel_Prefs);
        }
        StartCoroutine(loadScreenDisplay());
    }

    void Start() {
        // Level 1 opens with the starting dialog and hides the crosshair, enemy counter, health
        // bar and ammo HUD; the ammo HUD and crosshair are shown again when the level 2 companion
        // scene is stopped.
        if (selectedLevel_Prefs == 1) {
            Starting_Dialogue.SetActive(true);
            CrossHair.SetActive(false);
            EnemyCounterBar.SetActive(false);
            HealthBar.SetActive(false);
            AmmoCounter.SetActive(false);
            AmmoCounterBg.SetActive(false);
        }

    }

    void OnDisable() {
        AdsUtility.hideBigBanner();
    }

    void loadNextLevel(int levelNumber) {
        totalLevels[levelNumber].SetActive(true);
    }

    /// <summary>
    /// The two-second wait uses scaled time, which Awake has just set to 1, so the loading screen
    /// stays for two real seconds.
    /// </summary>
    IEnumerator loadScreenDisplay() {
        //Set the Loading Screen on Just for a duration
        loadingScreenObject.SetActive(true);
        yield return new WaitForSeconds(2.0f);
        loadingScreenObject.SetActive(false);
        // A level without a cut scene goes straight to its primary objectives; a level with one
        // hands control to its LevelModel instead.
        if(!totalLevels[selectedLevel_Prefs].GetComponent<LevelModel>().hasCutScene)
        {
            showPrimaryObjectives();
        }else
        {
            totalLevels[selectedLevel_Prefs].GetComponent<LevelModel>().cutSceneInitilized();

        }
     
    }

    /// <summary>
    /// ScreenColorUp and ScreenColorDown are mirror images: each shows one of SimpleImage and
    /// BoostImage and hides the other.
    /// </summary>
    public void ScreenColorUp(){
        Debug.Log("Up");
        SimpleImage.gameObject.SetActive(true);
        BoostImage.gameObject.SetActive(false);

    }
    public void ScreenColorDown(){
        Debug.Log("Down");
        BoostImage.gameObject.SetActive(true);
        SimpleImage.gameObject.SetActive(false);
    }

    void initializeObjective_Text() {
        // Example: with selectedLevel_Prefs 1 this reads objectiveTexts[0].
        objectives.text = objectiveTexts[selectedLevel_Prefs - 1];
        objective_dailoug.SetActive(true);
        // Nothing in this class clears this flag, so once the primary objectives have shown, every
        // later Ok press also runs the short button hide in Ok_dailoug_pressed.
        showingPrimaryObjectives = true;
    }

    void initializeObjective_Text(int index) {
        // Here the index goes straight into objectiveTexts, not as a level number, and it does not
        // set showingPrimaryObjectives.
        objectives.text = objectiveTexts[index];
        objective_dailoug.SetActive(true);
    }

    public void showPrimaryObjectives() {
        initializeObjective_Text();
    }

    public void showSecondaryObjectives(int index) {
        initializeObjective_Text(index);
    }

    public float GetYRotation() {
        // Reads the yaw of the current level's player spawn point from that level's LevelModel.
        return totalLevels[selectedLevel_Prefs].GetComponent<LevelModel>().playerPos.transform.eulerAngles.y;
    }

    void LateUpdate() {

        //This is used on Windows and Unity Editor. On Android take care of Backbutton
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            pause_game_play();
        }

        // Each flag is cleared before its dialog opens, so one setting triggers one dialog.
        if (level_complete_test) {
            level_complete_test = false;
            level_complete_dailoug();
        }
        if (level_fail_test) {
            level_fail_test = false;
            level_fail_dailoug();
        }
    }

    public void rateUSButton() {
        if (SoundManager_Script._instance != null) {
            SoundManager_Script._instance.buttonClickSound();
        }
        CustomAnalytics.logDesignEvent("User Rated from Gameplay");
        // The store page address comes from ConsoliAds.Instance.RateUsURL().
        Application.OpenURL(ConsoliAds.Instance.RateUsURL());

    }

    //Used to hide Game Play Buttons in order to show the objectives#
    public void hide_all_game_play_buttons() {
        gp_1.SetActive(false);
        gp_2.SetActive(false);
        gp_3.SetActive(false);
    }

    public void show_all_game_play_buttons() {
        gp_1.SetActive(true);
        gp_2.SetActive(true);
        // Level 1 keeps gp_3 hidden whenever the buttons are shown.
        if (selectedLevel_Prefs != 1) {
            gp_3.SetActive(true);
        }
    }

    //Made for Activating the Coroutine of Level 1 's Stuff  While Pausing


    public void ParachuteFun(bool startScene) {

        // Only level 1 responds. A call with true starts the level's AeroplaneScene; a later call
        // with false must follow it in the same scene so parachuteRoutine holds that routine when
        // it is stopped.
        if (selectedLevel_Prefs == 1) {
            if (startScene) {
                parachuteRoutine = StartCoroutine(totalLevels[selectedLevel_Prefs].GetComponent<LevelModel>().AeroplaneScene());
            }
            else {
                // Stopping ends the cut scene early: the dialogue, fader and cut-scene objects go
                // off, the parachute body becomes non-kinematic so physics moves it, and gp_4
                // appears.
                StopCoroutine(parachuteRoutine);
                ConversationDialogue.SetActive(false);
                ScreenFader.SetActive(false);
                totalLevels[selectedLevel_Prefs].GetComponent<LevelModel>().FirstLevelCutScene.SetActive(false);
                ParachuteRigidBody.GetComponent<Rigidbody>().isKinematic = false;
                gp_4.SetActive(true);
                skipButton.SetActive(false);
                CutsceneAudioHandler.GetComponent<AudioSource>().Stop();
            }


        }
    }

    public void ShootingFun(bool startScene) {

        // This only acts on level 2, and follows the same start-then-stop pairing as ParachuteFun,
        // using companionRoutine.
        if (selectedLevel_Prefs == 2) {
            if (startScene) {
                companionRoutine = StartCoroutine(totalLevels[selectedLevel_Prefs].GetComponent<LevelModel>().CompanionScene());
            }
            else {
                // Stopping restores the HUD and buttons that the level 2 cut scene kept hidden and
                // turns on the companion, which Ok_dailoug_pressed skips for level 2.
                StopCoroutine(companionRoutine);
                totalLevels[selectedLevel_Prefs].GetComponent<LevelModel>().cutSceneObj.SetActive(false);
                ConversationDialogue.SetActive(false);
                CutsceneAudioHandler.GetComponent<AudioSource>().Stop();
                show_all_game_play_buttons();
                AmmoCounter.SetActive(true);
                AmmoCounterBg.SetActive(true);
                MiniMap.SetActive(true);
                CrossHair.SetActive(true);
                skipButton.SetActive(false);
                totalLevels[selectedLevel_Prefs].GetComponent<LevelModel>().CompanionObj.SetActive(true);
                
            }
        }
    }


    public void Ok_dailoug_pressed() {
        if (SoundManager_Script._instance != null) {
            SoundManager_Script._instance.buttonClickSound();
        }
        // Closing the objective dialog starts play: the minimap and the level's enemies are
        // switched on here.
        objective_dailoug.SetActive(false);
        MiniMap.SetActive(true);
        totalLevels[selectedLevel_Prefs].GetComponent<LevelModel>().Enemies.SetActive(true);
        // The level's companion is optional; a level with none leaves CompanionObj null.
        if (totalLevels[selectedLevel_Prefs].GetComponent<LevelModel>().CompanionObj != null && selectedLevel_Prefs != 2) {
            totalLevels[selectedLevel_Prefs].GetComponent<LevelModel>().CompanionObj.SetActive(true);
        }
        if (showingPrimaryObjectives) {
            // Only after the primary objectives are shown do the gameplay buttons go away for half
            // a second and come back.
            StartCoroutine(disable_game_play_buttons_on_start(0.5f));
        }


    }

    //guys I will show the buttons on primary objective only so that user doesnt encounter enemy's at first
    IEnumerator disable_game_play_buttons_on_start(float disable_time) {
        hide_all_game_play_buttons();
        yield return new WaitForSeconds(disable_time);
        // Showing the buttons again follows the level 1 rule in show_all_game_play_buttons, so
        // gp_3 stays hidden on level 1.
        show_all_game_play_buttons();
    }

    //This function is used to pause the game play
    public void pause_game_play() {
        if (SoundManager_Script._instance != null) {
            SoundManager_Script._instance.buttonClickSound();
            SoundManager_Script._instance.gp_Sound_Stop();
        }
        // Input, the player component and every AI under the level's Enemies are switched off now,
        // but time keeps running until delayedTimeScaler_Pause ends its wait.
        allowMouseInput = false;
        hide_all_game_play_buttons();
        totalLevels[selectedLevel_Prefs].GetComponent<LevelModel>().player.enabled = false;
        StartCoroutine(delayedTimeScaler_Pause());
        totalLevels[selectedLevel_Prefs].GetComponent<LevelModel>().player.paused = true;
        pause_dailoug.SetActive(true);
        // GetComponentsInChildren finds the AI components on the Enemies object and all its
        // children, so every soldier under it is paused.
        foreach (AI soldier in totalLevels[selectedLevel_Prefs].GetComponent<LevelModel>().Enemies.GetComponentsInChildren<AI>()) {
            soldier.enabled = false;
        }


    }
    IEnumerator delayedTimeScaler_Pause() {
        // This wait runs in scaled time, which is still 1 at this point, so it lasts half a
        // second.
        yield return new WaitForSeconds(0.5f);
        // A resume within the wait has closed the dialog, so the game goes on unfrozen.
        if (!pause_dailoug.activeSelf) {
            yield break;
        }
        // The scale is set to a tiny positive value instead of 0; coroutines that wait in scaled
        // time, such as LevelOver, are held until resume_game_play sets it back to 1.
        Time.timeScale = 0.0000001f;
        Debug.Log("Interstitial Call Sent Now Show Ad = Pause Interstitial");
        AdsUtility.showAd(false);
    }

    //This function is called when the resume button is pressed
    public void resume_game_play() {
        // The time scale is restored first so the real-time mouse delay and any scaled-time
        // coroutines move on again.
        Time.timeScale = 1;
        if (SoundManager_Script._instance != null) {
            SoundManager_Script._instance.buttonClickSound();
            SoundManager_Script._instance.gp_Sound_Resume();
        }
        show_all_game_play_buttons();
        pause_dailoug.SetActive(false);
        foreach (AI soldier in totalLevels[selectedLevel_Prefs].GetComponent<LevelModel>().Enemies.GetComponentsInChildren<AI>()) {
            // Each soldier is marked spawned as it is re-enabled.
            soldier.spawned = true;
            soldier.enabled = true;
        }
        totalLevels[selectedLevel_Prefs].GetComponent<LevelModel>().player.enabled = true;
        totalLevels[selectedLevel_Prefs].GetComponent<LevelModel>().player.paused = false;
        StartCoroutine(AllowMouseInputAfter(0.5f));
        totalLevels[selectedLevel_Prefs].GetComponent<LevelModel>().player.SwayCamera();

    }
    IEnumerator AllowMouseInputAfter(float duration) {
        // Real time is used so the delay does not depend on the time scale.
        yield return new WaitForSecondsRealtime(duration);
        allowMouseInput = true;
    }

    //This function is used to restart the current scene
    public void restart_game_play() {
        if (SoundManager_Script._instance != null) {
            SoundManager_Script._instance.buttonClickSound();
        }
        Time.timeScale = 1;
        // Both restart and home reset the time scale and the fixed time step before loading, so
        // the next scene does not start frozen.
        Time.fixedDeltaTime = 0.02f;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    //This function is called when the home button is clicked
    public void home() {
        if (SoundManager_Script._instance != null) {
            SoundManager_Script._instance.buttonClickSound();
        }
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02f;
        SceneManager.LoadScene("MainMenu");
    }

    public void not_now_rate() {
        if (SoundManager_Script._instance != null) {
            SoundManager_Script._instance.buttonClickSound();
        }
        // Closing the rate dialog this way shows the level complete dialog in its place.
        rate_us_dialoug.SetActive(false);
        level_complete.SetActive(true);
    }


	public void LevelFailInappWindowActive()
	{
		// Boosts the player already owns, with their PlayerPrefs flag set to 1, have their
		// purchase buttons disabled.
		if (PlayerPrefs.GetInt(MyGameConstants.GodMode, 0)==1)
		{
            GodMode.GetComponent<Button>().interactable = false;
		}
		if (PlayerPrefs.GetInt(MyGameConstants.DoubleDamage, 0) == 1)
		{
            DoubleDamage.GetComponent<Button>().interactable = false;
		}
	}

    //This functions is called when user fails the level
    public void level_fail_dailoug() {
        // This check, shared with level_complete_dailoug, lets only the first ending count, even
        // if a death and a kill-all both reach LevelOver.
        if (!level_complete_or_fail_event) {
            CustomAnalytics.logLevelFailed("User Failed LevelNo ", selectedLevel_Prefs.ToString());
            CustomAnalytics.logDesignEvent("User_Failed_Level_" + selectedLevel_Prefs.ToString());
            level_complete_or_fail_event = true;
            if (SoundManager_Script._instance != null) {
                SoundManager_Script._instance.gp_Sound_Stop();
                SoundManager_Script._instance.levelFail_Or_CompleteSound(SoundManager_Script._instance.levelFail);
            }
            hide_all_game_play_buttons();
            Handheld.Vibrate();
            level_fail.SetActive(true);
            // The level's root object is switched off, which stops its player, enemies and other
            // objects behind the fail dialog.
            totalLevels[selectedLevel_Prefs].SetActive(false);
            if (SoundManager_Script._instance != null) {
                // The AudioListener on the sound manager, switched on in Awake, is switched off
                // while the result dialog shows.
                SoundManager_Script._instance.gameObject.GetComponent<AudioListener>().enabled = false;
            }
            StartCoroutine(delayedTimeScaler_CompleteFail());
            LevelFailInappWindowActive();
        }

    }

    //This functions is called when the user completes the level
    public void level_complete_dailoug() {
        if (!level_complete_or_fail_event) {
            # region Level Complete Related
            level_complete_or_fail_event = true;
            CustomAnalytics.logLevelCompleted("User Completed LevelNo ", selectedLevel_Prefs.ToString());
            CustomAnalytics.logDesignEvent("User_Completed_Level_" + selectedLevel_Prefs.ToString());
            // The unlock only moves forward when the level just played is the highest unlocked.
            // Example: current 4 and unlocked 4 stores 5; replaying level 2 with unlocked 5 leaves
            // it unchanged.
            if (PlayerPrefs.GetInt(MyGameConstants.currentLevelPref, 1) == PlayerPrefs.GetInt(MyGameConstants.unlockedLevelPref, 1)) {
                PlayerPrefs.SetInt(MyGameConstants.unlockedLevelPref, PlayerPrefs.GetInt(MyGameConstants.unlockedLevelPref, 1) + 1);
                unlockedLevel_Prefs = PlayerPrefs.GetInt(MyGameConstants.unlockedLevelPref, 1);
            }
           
            #endregion

            Handheld.Vibrate();
            if (SoundManager_Script._instance != null) {
                SoundManager_Script._instance.gp_Sound_Stop();
                SoundManager_Script._instance.levelFail_Or_CompleteSound(SoundManager_Script._instance.levelComplete);
            }
            hide_all_game_play_buttons();
            // Levels 2 and 3 go on to the chest screen, so they skip the big banner.
            if (selectedLevel_Prefs != 2 && selectedLevel_Prefs != 3) {
                AdsUtility.showBigBanner(BigBannerPosition.Left);
            }
            LevelRewardCash.GetComponentInChildren<Text>().text = LevelRewards[selectedLevel_Prefs].ToString();

            // The reward is added to the stored cash each time a level is completed, including
            // replays.
            MyGameConstants.SetCash(MyGameConstants.getCash() + LevelRewards[selectedLevel_Prefs]);

            level_complete.SetActive(true);
            if (SoundManager_Script._instance != null) {
                SoundManager_Script._instance.gameObject.GetComponent<AudioListener>().enabled = false;
            }
            totalLevels[selectedLevel_Prefs].SetActive(false);
            StartCoroutine(delayedTimeScaler_CompleteFail());
        }
    }

    IEnumerator delayedTimeScaler_CompleteFail() {
        // This 1.7-second wait runs in scaled time, so the dialog animates before the scene is
        // frozen.
        yield return new WaitForSeconds(1.7f);
        // Next within the wait may have opened the chest, whose reveal needs time running.
        if (!ChestBox.activeSelf) {
            Time.timeScale = 0.0000001f;
        }
		// The ad request runs after the freeze, and showAds lets it through only once per scene.
		showAds();
	}

	// Get's Activated on complete

    public void NextButtonNewForChest() {
		// Only levels 2 and 3 award a chest before leaving; every other level goes straight to
		// next_button_pressed.
		if (selectedLevel_Prefs == 2 || selectedLevel_Prefs == 3) {
            chestBoxHandler();
		}
		else {
			next_button_pressed();
		}

    }




    public void chestBoxHandler() {
        // The result dialog froze time; the chest reveal waits in scaled time, so it resumes here.
        Time.timeScale = 1;
        // For the levels that reach this handler, 2 and 3, the HUD is hidden so the chest screen
        // is not covered.
        if (selectedLevel_Prefs!=1) {
            AmmoCounter.SetActive(false);
            AmmoCounterBg.SetActive(false);
            CrossHair.SetActive(false);
            MiniMap.SetActive(false);
        }
        level_complete.SetActive(false);
        ChestBox.SetActive(true);
        // The chest content is picked by level number, so level 2 shows ChestBoxItems[2].
        ChestBoxItems[selectedLevel_Prefs].SetActive(true);
        ChestBoxOpenButton.SetActive(true);
        TapToOpen.gameObject.SetActive(true);
    }

    public void ChestBoxOpener() {
        Debug.Log("OPEN");

        ChestBoxAnim.Play("Opening");
        // The message depends on the item object's name; any name other than GunGroup or
        // GernadeGroup leaves the tap prompt text as it is.
        if (ChestBoxItems[selectedLevel_Prefs].gameObject.name == "GunGroup")
        {
            TapToOpen.text = "New Weapon Available";
        }
        else if (ChestBoxItems[selectedLevel_Prefs].gameObject.name == "GernadeGroup")
        {
            TapToOpen.text = "Gernade Available";
        }

        StartCoroutine(ChestBoxDelayed());

    }
    IEnumerator ChestBoxDelayed() {

        Swoosh.enabled = true;

        // The waits here use scaled time, which chestBoxHandler set to 1: the prompt hides after
        // 1.6 seconds and the chest opens fully 3 seconds later, 4.6 seconds after the tap.
        yield return new WaitForSeconds(1.6f);
        TapToOpen.gameObject.SetActive(false);

        Sunshine.SetActive(true);
        yield return new WaitForSeconds(3);
        if (ChestBoxItems[selectedLevel_Prefs].gameObject.name == "GunGroup")
        {
            Reload.enabled = true;
        }
        Sunshine.SetActive(false);
        ChestBoxHead.SetActive(false);
        ChestBoxBase.SetActive(false);

        if (ChestBoxItems[selectedLevel_Prefs].gameObject.name == "GunGroup")
        {
            // The gun group is scaled up three times and its second child is turned 90 degrees on
            // Y; the grenade group is only scaled.
            ChestBoxItems[selectedLevel_Prefs].transform.localScale = new Vector3(3, 3, 3);
            ChestBoxItems[selectedLevel_Prefs].transform.GetChild(1).transform.localRotation = Quaternion.Euler(0, 90, 0);
        }
        else if (ChestBoxItems[selectedLevel_Prefs].gameObject.name == "GernadeGroup")
        {
            ChestBoxItems[selectedLevel_Prefs].transform.localScale = new Vector3(3, 3, 3);
        }
        // Claiming is offered only once the reveal has finished.
        ClaimButton.SetActive(true);
    }

    public void next_button_pressed() {

        if (SoundManager_Script._instance != null) {
            SoundManager_Script._instance.buttonClickSound();
            SoundManager_Script._instance.Stop_levelFail_Or_CompleteSound();
        }

        // The first branch that matches decides. Example: 3000 cash with robot1 not owned stores
        // 1; 3000 cash with robot1 owned and robot2 not owned fails 3100 and 5000, so it stores 0.
        if (MyGameConstants.getCash() >= 2200 && PlayerPrefs.GetInt(MyGameConstants.robot1, 0) == 0) {

            PlayerPrefs.SetInt(MyGameConstants.characterSelection, 1);
        }
        else if (MyGameConstants.getCash() >= 3100 && PlayerPrefs.GetInt(MyGameConstants.robot2, 0) == 0) {
            PlayerPrefs.SetInt(MyGameConstants.characterSelection, 1);
        }
        else if (MyGameConstants.getCash() >= 5000 && PlayerPrefs.GetInt(MyGameConstants.robot3, 0) == 0) {
            PlayerPrefs.SetInt(MyGameConstants.characterSelection, 1);

        }
        else {
            PlayerPrefs.SetInt(MyGameConstants.characterSelection, 0);
        }
        // These PlayerPrefs values are left for the MainMenu scene to read after the load.
        PlayerPrefs.SetString("Coming_From_GP", "Yes");
        PlayerPrefs.SetInt("ChartBoastPart", 0);
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02f;
        SceneManager.LoadScene("MainMenu");

    }

    void showAds() {
        if (!displayAdsOnce) {
            // The flag is set before the ad call, so a second result in the same scene never asks
            // again.
            displayAdsOnce = true;
            PlayerPrefs.SetInt("ChartBoastPart", 1);
            Debug.Log("Interstitial Call Sent Now Show Ad = Gameplay(Fail/Complete) Interstitial");
            AdsUtility.showAd(false);
        }
    }

    //This function is for updating the total kills in GamePlay 
    public void UpdateTotalKills(int TotalNoEnemies, int RemainingNoEnemies) {
        // Example: 10 total with 3 remaining shows "7 / 10".
        TargetsKilled.text = (TotalNoEnemies - RemainingNoEnemies).ToString()+" / "+ TotalNoEnemies.ToString();
    }

    public void AllEnemiesKilled() {
        StartCoroutine(LevelOver(true));
    }

    public void PlayerDied() {
        StartCoroutine(LevelOver(false));
    }

    public void CompanionDied() {
        StartCoroutine(LevelOver(false));
        // A companion death ends the level as a failure and also shows the fail reason object.
        LevelFailReason.SetActive(true);
    }

    IEnumerator LevelOver(bool isComplete) {
        hide_all_game_play_buttons();
        // The two-second delay uses scaled time, so pausing during it holds the dialog back until
        // the game resumes.
        yield return new WaitForSeconds(2);
        if (isComplete) {
            level_complete_dailoug();
        }
        else {
            level_fail_dailoug();
        }
    }

    public void handlerIAPItem(string id) {
        // Passes this handler as the receiver, so the outcome is reported back through
        // PurchaseSuccessful or PurchaseFailed.
        PELDERIXInAppPurchases.PurchaseItem(id, this);
    }

    public void GodModePressed() {
        if (SoundManager_Script._instance != null) {
            SoundManager_Script._instance.buttonClickSound();
        }
        // SKU index 2 is the one PurchaseSuccessful treats as god mode, and index 3 below as
        // double damage.
        handlerIAPItem(PELDERIXInAppPurchases.instance.SKUS[2].ID);
    }
    public void DoubleDamagePressed() {
        if (SoundManager_Script._instance != null) {
            SoundManager_Script._instance.buttonClickSound();
        }
        handlerIAPItem(PELDERIXInAppPurchases.instance.SKUS[3].ID);
    }
    public void OneFiftyAmmosButton() {
        if (SoundManager_Script._instance != null) {
            SoundManager_Script._instance.buttonClickSound();
            SoundManager_Script._instance.gp_Sound_Resume();
        }


        // Indices 5 to 10 are the ammo packs, adding 150, 250, 550, 1500, 3000 and 5000 in
        // PurchaseSuccessful. Time is set running as soon as the request is sent.
        handlerIAPItem(PELDERIXInAppPurchases.instance.SKUS[5].ID);
        Time.timeScale = 1;
    }
    public void TwoFiftyAmmosButton() {
        if (SoundManager_Script._instance != null) {
            SoundManager_Script._instance.buttonClickSound();
            SoundManager_Script._instance.gp_Sound_Resume();
        }

        handlerIAPItem(PELDERIXInAppPurchases.instance.SKUS[6].ID);
        Time.timeScale = 1;
    }
    public void FiveFiftyAmmosButton() {
        if (SoundManager_Script._instance != null) {
            SoundManager_Script._instance.buttonClickSound();
            SoundManager_Script._instance.gp_Sound_Resume();
        }

        handlerIAPItem(PELDERIXInAppPurchases.instance.SKUS[7].ID);
        Time.timeScale = 1;
    }
    public void FifteenHundredAmmosButton() {
        if (SoundManager_Script._instance != null) {
            SoundManager_Script._instance.buttonClickSound();
            SoundManager_Script._instance.gp_Sound_Resume();
        }

        handlerIAPItem(PELDERIXInAppPurchases.instance.SKUS[8].ID);
        Time.timeScale = 1;
    }

    public void threethousandAmmosButton() {
        if (SoundManager_Script._instance != null) {
            SoundManager_Script._instance.buttonClickSound();
            SoundManager_Script._instance.gp_Sound_Resume();
        }

        handlerIAPItem(PELDERIXInAppPurchases.instance.SKUS[9].ID);
        Time.timeScale = 1;
    }

    public void FiveThousandAmmosButton() {
        if (SoundManager_Script._instance != null) {
            SoundManager_Script._instance.buttonClickSound();
            SoundManager_Script._instance.gp_Sound_Resume();
        }

        handlerIAPItem(PELDERIXInAppPurchases.instance.SKUS[10].ID);
        Time.timeScale = 1;
    }

    public void PurchaseFailed(string Id) {
        // Failed god mode and double damage purchases are only logged; the ammo cases also reset
        // the time scale to 1.
        if (PELDERIXInAppPurchases.instance.SKUS[2].ID.Equals(Id)) {
            Debug.Log("######################## God Mode InApp Canceled ###########################");
        }
        else if (PELDERIXInAppPurchases.instance.SKUS[3].ID.Equals(Id)) {
            Debug.Log("######################## Double Damage InApp Canceled ###########################");

        }
        else if (PELDERIXInAppPurchases.instance.SKUS[5].ID.Equals(Id)) {
            Time.timeScale = 1;
            Debug.Log("######################## 150 Ammos InApp Canceled ###########################");
        }
        else if (PELDERIXInAppPurchases.instance.SKUS[6].ID.Equals(Id)) {
            Time.timeScale = 1;
            Debug.Log("######################## 250 Ammos InApp Canceled ###########################");
        }
        else if (PELDERIXInAppPurchases.instance.SKUS[7].ID.Equals(Id)) {
            Time.timeScale = 1;
            Debug.Log("######################## 550 Ammos InApp Canceled ###########################");
        }
        else if (PELDERIXInAppPurchases.instance.SKUS[8].ID.Equals(Id)) {
            Time.timeScale = 1;
            Debug.Log("######################## 1500 Ammos InApp Canceled ###########################");
        }
        else if (PELDERIXInAppPurchases.instance.SKUS[9].ID.Equals(Id)) {
            Time.timeScale = 1;
            Debug.Log("######################## 3000 Ammos InApp Canceled ###########################");
        }
        else if (PELDERIXInAppPurchases.instance.SKUS[10].ID.Equals(Id)) {
            Time.timeScale = 1;
            Debug.Log("######################## 5000 Ammos InApp Canceled ###########################");
        }
    }

    public void PurchaseSuccessful(string Id) {

        if (Id.Equals(PELDERIXInAppPurchases.instance.SKUS[2].ID)) {
            CustomAnalytics.logDesignEvent("GodMode In Apps Purchased Successfully");
            // The stored flag makes LevelFailInappWindowActive disable this button in later fail
            // dialogs too.
            PlayerPrefs.SetInt(MyGameConstants.GodMode, 1);
            GodMode.GetComponent<Button>().interactable = false;
        }
        else if (Id.Equals(PELDERIXInAppPurchases.instance.SKUS[3].ID)) {
            CustomAnalytics.logDesignEvent("DoubleDamage In Apps Purchased Successfully");
            PlayerPrefs.SetInt(MyGameConstants.DoubleDamage, 1);
            DoubleDamage.GetComponent<Button>().interactable = false;

        }
        else if (Id.Equals(PELDERIXInAppPurchases.instance.SKUS[5].ID)) {
            CustomAnalytics.logDesignEvent("150 Ammos In Apps Purchased Successfully");
            // Ammo is added straight to the current level player's weapon and is not stored in
            // PlayerPrefs, so it lasts only for this scene.
            totalLevels[selectedLevel_Prefs].GetComponent<LevelModel>().player.WeaponBehaviorComponent.ammo += 150;
            Time.timeScale = 1;
        }
        else if (Id.Equals(PELDERIXInAppPurchases.instance.SKUS[6].ID)) {
            CustomAnalytics.logDesignEvent("250 Ammos In Apps Purchased Successfully");
            totalLevels[selectedLevel_Prefs].GetComponent<LevelModel>().player.WeaponBehaviorComponent.ammo += 250;
            Time.timeScale = 1;
        }
        else if (Id.Equals(PELDERIXInAppPurchases.instance.SKUS[7].ID)) {
            CustomAnalytics.logDesignEvent("550 Ammos In Apps Purchased Successfully");
            totalLevels[selectedLevel_Prefs].GetComponent<LevelModel>().player.WeaponBehaviorComponent.ammo += 550;
            Time.timeScale = 1;
        }
        else if (Id.Equals(PELDERIXInAppPurchases.instance.SKUS[8].ID)) {
            CustomAnalytics.logDesignEvent("1500 Ammos In Apps Purchased Successfully");
            totalLevels[selectedLevel_Prefs].GetComponent<LevelModel>().player.WeaponBehaviorComponent.ammo += 1500;
            Time.timeScale = 1;
        }
        else if (Id.Equals(PELDERIXInAppPurchases.instance.SKUS[9].ID)) {
            CustomAnalytics.logDesignEvent("3000 Ammos In Apps Purchased Successfully");
            totalLevels[selectedLevel_Prefs].GetComponent<LevelModel>().player.WeaponBehaviorComponent.ammo += 3000;
            Time.timeScale = 1;
        }
        else if (Id.Equals(PELDERIXInAppPurchases.instance.SKUS[10].ID)) {
            CustomAnalytics.logDesignEvent("5000 Ammos In Apps Purchased Successfully");
            totalLevels[selectedLevel_Prefs].GetComponent<LevelModel>().player.WeaponBehaviorComponent.ammo += 5000;
            Time.timeScale = 1;
        }
    }
}
