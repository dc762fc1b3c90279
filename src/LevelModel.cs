/*
 * Sets up a level in Awake: it places the player at the spawn marker, grants weapons from stored
 * unlock flags plus the level's own sniper, machine gun and grenade grants, maps the stored
 * equipped weapon to a starting weapon and activates the chosen character. Start seeds the
 * remaining enemy count and reports it, and EnemiesKilled counts kills down and tells the gameplay
 * handler when none remain. Two coroutines run scripted cutscenes by toggling UI objects and
 * swapping clips on one shared AudioSource. Almost every step goes through the static
 * Gameplay_Script_Handler.gsh, which must already be set when Awake runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelModel : MonoBehaviour
{
    /// <summary>
    /// The player is moved to this object's position and given its rotation in Awake.
    /// </summary>
    public GameObject playerPos;
    /// <summary>
    /// Overwritten in Awake from the stored equipped-weapon code, then lowered by GunSelection if
    /// that weapon isn't owned.
    /// </summary>
    public Weapons FirstWeapon;

    public int TotalNoEnemies;
    /// <summary>
    /// Reset to TotalNoEnemies in Start, so an inspector value here has no effect.
    /// </summary>
    public int RemainingNoEnemies;
    public FPSPlayer player;

    public bool isSniperlevel;
    /// <summary>
    /// SniperIndex, MGIndex and GernadesIndex are slots in PlayerWeapons.weaponOrder.
    /// </summary>
    public int SniperIndex;
    public bool haveMachiingun;
    public int MGIndex;
    public bool haveGernade;
    public int GernadesIndex;
    /// <summary>
    /// Grenade ammo used only when no grenade quantity has been saved.
    /// </summary>
    public int GernadesValue;
    public int selectedCharacterNo = 1;
   

    /// <summary>
    /// All are hidden in Awake, and then only the one at the stored character index is shown.
    /// </summary>
    public GameObject[] charachters;
    public GameObject MainFPS;
    public GameObject Environment;
    public GameObject Enemies;

    public bool hasCutScene;
    /// <summary>
    /// Shown by cutSceneInitilized and CompanionScene, and hidden by OnReachedGround and at the end
    /// of CompanionScene.
    /// </summary>
    public GameObject cutSceneObj;
    public GameObject FirstLevelCutScene;
    public GameObject CompanionObj;
    public GameObject AiControllerNodes;

    private void Awake()
    {
        // Optional: nothing happens when it is not assigned.
        if (AiControllerNodes != null)
        {
            AiControllerNodes.SetActive(true);
        }
        player.transform.position = playerPos.transform.position;
        player.transform.rotation = playerPos.transform.rotation;
        Environment.SetActive(true);
        PlayerWeapons PW = player.weaponObj.GetComponent<PlayerWeapons>();
        int weaponLength = PW.maxWeapons;
        // Reads one flag per slot, with the key built as weaponsPref + i. A value of 1 grants the
        // weapon, and any other value leaves haveWeapon as it was, so nothing is revoked here.
        for (int i = 0; i < weaponLength; i++)
        {
            if (PlayerPrefs.GetInt(MyGameConstants.weaponsPref + i, 0) == 1)
            {
                PW.weaponOrder[i].GetComponent<WeaponBehavior>().haveWeapon = true;
            }
        }
        // Level grants add to the stored unlocks, so a sniper level gives the sniper even if it
        // was never bought.
        if (isSniperlevel)
        {
            PW.weaponOrder[SniperIndex].GetComponent<WeaponBehavior>().haveWeapon = true;
        }
        if (haveMachiingun)
        {
            PW.weaponOrder[MGIndex].GetComponent<WeaponBehavior>().haveWeapon = true;
        }
        if (haveGernade)
        {
            PW.weaponOrder[GernadesIndex].GetComponent<WeaponBehavior>().haveWeapon = true;
            // A saved grenade quantity takes priority over GernadesValue.
            PW.weaponOrder[GernadesIndex].GetComponent<WeaponBehavior>().ammo = PlayerPrefs.GetInt(MyGameConstants.gernadesQuantity, GernadesValue);
        }
        // Codes 1 to 7 map to Knife through Sniper, and the default of 2 gives M1911. Any other
        // code leaves FirstWeapon at its inspector value.
        switch (PlayerPrefs.GetInt(MyGameConstants.equippedWeapon,2))
        {
            case 1: FirstWeapon = Weapons.Knife;
                break;
            case 2: FirstWeapon = Weapons.M1911;
                break;
            case 3: FirstWeapon = Weapons.Shotgun;
                break;
            case 4: FirstWeapon = Weapons.MP5;
                break;
            case 5: FirstWeapon = Weapons.AK47;
                break;
            case 6: FirstWeapon = Weapons.M4;
                break;
            case 7: FirstWeapon = Weapons.Sniper;
                break;
        }
        Debug.Log("Equiped weapon" + PlayerPrefs.GetInt(MyGameConstants.equippedWeapon, 2));
        // The stored character index defaults to 0 and must be within the bounds of charachters.
        for (int i = 0; i < charachters.Length; i++)
        {
            charachters[i].SetActive(false);
        }
        charachters[PlayerPrefs.GetInt(MyGameConstants.characterPrefs)].SetActive(true);
        // This must run after the weapon grants above, because GunSelection checks haveWeapon.
        GunSelection();
        // Level 1 keeps MainFPS off, and on that level LandingCharacter shows a landing character
        // instead.
        if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs != 1)
        {
            MainFPS.SetActive(true);
        }
        // Only levels 3 and 5 enable the player's TargetScript. On other levels it keeps whatever
        // enabled state it already had.
        if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 5 || Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 3)
        {
            player.gameObject.GetComponent<TacticalAI.TargetScript>().enabled = true;
        }
    }
    /// <summary>
    /// Each enum value plus one equals the slot GunSelection uses. For example, Knife is 0 and
    /// gives firstWeapon 1, and Sniper is 6 and gives slot 7.
    /// </summary>
    public enum Weapons
    {
        Knife,
        M1911,
        Shotgun,
        MP5,
        AK47,
        M4,
        Sniper
    }
    // Start is called before the first frame update
    void Start()
    {
        // Runs after Awake, and the first UpdateTargets call reports the full count.
        RemainingNoEnemies = TotalNoEnemies;
        UpdateTargets();
    }
    /// <summary>
    /// Called once per kill. With a total of 3, the third call brings the count to 0 and
    /// AllEnemiesKilled fires. Any later call drives the count below zero and fires it again.
    /// </summary>
    public void EnemiesKilled()
    {
        RemainingNoEnemies--;
        UpdateTargets();
        if (RemainingNoEnemies <= 0)
        {
            Gameplay_Script_Handler.gsh.AllEnemiesKilled();
        }
    }
    /// <summary>
    /// Passes both the total and the remaining count to the gameplay handler for display.
    /// </summary>
    public void UpdateTargets()
    {
        Gameplay_Script_Handler.gsh.UpdateTotalKills(TotalNoEnemies, RemainingNoEnemies);
    }
   

    public void cutSceneInitilized()
    {
        cutSceneObj.SetActive(true);
    }
    /// <summary>
    /// Ends the landing cutscene, fades from black over 1.5 seconds through LevelLoadFade, then
    /// shows the primary objectives.
    /// </summary>
    public void OnReachedGround()
    {
        cutSceneObj.SetActive(false);
        player.levelLoadFadeObj.GetComponent<LevelLoadFade>().FadeAndLoadLevel(Color.black, 1.5f,true);
        Gameplay_Script_Handler.gsh.showPrimaryObjectives();
    }
   
    /// <summary>
    /// Falls back one weapon at a time until it finds an owned one. For example, with M4 stored and
    /// only MP5 owned, it goes M4 → AK47 → MP5 and sets firstWeapon to 4. Knife is accepted without
    /// an ownership check, so the recursion always stops there.
    /// </summary>
    public void GunSelection()
    {
        print("gunSlection" + FirstWeapon);
        switch (FirstWeapon)
        {
            case Weapons.Knife:
                player.weaponObj.GetComponent<PlayerWeapons>().firstWeapon = 1;
                break;
            case Weapons.M1911:
                // The weaponOrder slot checked is the same number written to firstWeapon.
                if (player.weaponObj.GetComponent<PlayerWeapons>().weaponOrder[2].GetComponent<WeaponBehavior>().haveWeapon)
                {
                    player.weaponObj.GetComponent<PlayerWeapons>().firstWeapon = 2;
                }
                else
                {
                    FirstWeapon = Weapons.Knife;
                    GunSelection();
                }
                break;
            case Weapons.Shotgun:
                if (player.weaponObj.GetComponent<PlayerWeapons>().weaponOrder[3].GetComponent<WeaponBehavior>().haveWeapon)
                {
                    player.weaponObj.GetComponent<PlayerWeapons>().firstWeapon = 3;
                }
                else
                {
                    FirstWeapon = Weapons.M1911;
                    GunSelection();
                }
                break;
            case Weapons.MP5:
                if (player.weaponObj.GetComponent<PlayerWeapons>().weaponOrder[4].GetComponent<WeaponBehavior>().haveWeapon)
                {
                    player.weaponObj.GetComponent<PlayerWeapons>().firstWeapon = 4;
                }
                else
                {
                    FirstWeapon = Weapons.Shotgun;
                    GunSelection();
                }
                break;
            case Weapons.AK47:
                if (player.weaponObj.GetComponent<PlayerWeapons>().weaponOrder[5].GetComponent<WeaponBehavior>().haveWeapon)
                {
                    player.weaponObj.GetComponent<PlayerWeapons>().firstWeapon = 5;
                }
                else
                {
                    FirstWeapon = Weapons.MP5;
                    GunSelection();
                }
                break;
            case Weapons.M4:
                if (player.weaponObj.GetComponent<PlayerWeapons>().weaponOrder[6].GetComponent<WeaponBehavior>().haveWeapon)
                {
                    player.weaponObj.GetComponent<PlayerWeapons>().firstWeapon = 6;
                }
                else
                {
                    FirstWeapon = Weapons.AK47;
                    GunSelection();
                }
                break;
            case Weapons.Sniper:
                if (player.weaponObj.GetComponent<PlayerWeapons>().weaponOrder[7].GetComponent<WeaponBehavior>().haveWeapon)
                {
                    player.weaponObj.GetComponent<PlayerWeapons>().firstWeapon = 7;
                }
                else
                {
                    FirstWeapon = Weapons.M4;
                    GunSelection();
                }
                break;
        }
        
    }
    /// <summary>
    /// A scripted intro whose waits add up to 2+5+1+1+1+1+7.8+5+1 = 24.8 seconds, and it must be
    /// run with StartCoroutine. Every step reuses the single AudioSource on CutsceneAudioHandler by
    /// swapping the clip and calling Play, so each new clip cuts off the one before it.
    /// </summary>
    public IEnumerator AeroplaneScene()
    {
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().clip = Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<CutsceneSoundHandler>().AeroplaneSound;
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().Play();
                
        // The gameplay UI object gp_4 stays hidden for the whole scene and is restored near the
        // end.
        Gameplay_Script_Handler.gsh.gp_4.SetActive(false);
        Gameplay_Script_Handler.gsh.ScreenFader.SetActive(true);
        yield return new WaitForSeconds(2);
        Gameplay_Script_Handler.gsh.ScreenFader.SetActive(false);
        FirstLevelCutScene.SetActive(true);
        yield return new WaitForSeconds(5);
        Gameplay_Script_Handler.gsh.skipButton.SetActive(true);
        Gameplay_Script_Handler.gsh.ConversationDialogue.SetActive(true);
        // The dialogue text is the first Text component found among ConversationDialogue's
        // children.
        Gameplay_Script_Handler.gsh.ConversationDialogue.GetComponentInChildren<UnityEngine.UI.Text>().text = "It's Time to Jump!";
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().clip = Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<CutsceneSoundHandler>().MaleSound;
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(1);
        Gameplay_Script_Handler.gsh.ConversationDialogue.GetComponentInChildren<UnityEngine.UI.Text>().text = "Let's GO!";
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().clip = Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<CutsceneSoundHandler>().FemaleSound;
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(1);
        Gameplay_Script_Handler.gsh.ConversationDialogue.GetComponentInChildren<UnityEngine.UI.Text>().text = "Stay Alert!";
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().clip = Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<CutsceneSoundHandler>().StayAlertMale;
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(1);
        Gameplay_Script_Handler.gsh.ConversationDialogue.GetComponentInChildren<UnityEngine.UI.Text>().text = "Buckle Up!";
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().clip = Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<CutsceneSoundHandler>().BuckleUpFemale;
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().Play();
        // Particles are enabled only when the device reports at least 2100 MB of system memory.
        if (SystemInfo.systemMemorySize >= 2100)
        {
            Gameplay_Script_Handler.gsh.cutSceneParticles.SetActive(true);
        }
        yield return new WaitForSeconds(1);
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().clip = Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<CutsceneSoundHandler>().AeroplaneSound;
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().Play();
        Gameplay_Script_Handler.gsh.ConversationDialogue.SetActive(false);
       
        yield return new WaitForSeconds(7.8f);
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().clip = Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<CutsceneSoundHandler>().AirSound;
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(5);
        // Deactivated whether or not it was activated above.
        Gameplay_Script_Handler.gsh.cutSceneParticles.SetActive(false);
        Gameplay_Script_Handler.gsh.ScreenFader.SetActive(true);
        yield return new WaitForSeconds(1);
        Gameplay_Script_Handler.gsh.ScreenFader.SetActive(false);
        FirstLevelCutScene.SetActive(false);
        // Clearing isKinematic hands the parachute body to physics so it starts moving under
        // simulation.
        Gameplay_Script_Handler.gsh.ParachuteRigidBody.GetComponent<Rigidbody>().isKinematic = false;
        Gameplay_Script_Handler.gsh.gp_4.SetActive(true);
        Gameplay_Script_Handler.gsh.skipButton.SetActive(false);

        // Stops the last clip once control returns to gameplay.
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().Stop();
    }

    /// <summary>
    /// Companion cutscene whose waits total about 21.05 seconds. Level2Cutplay is replayed between
    /// spoken lines as the background track, each time replacing the line that was playing.
    /// </summary>
    public IEnumerator CompanionScene()
    {
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().clip = Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<CutsceneSoundHandler>().Level2Cutplay;
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().Play();
        cutSceneObj.SetActive(true);
        if (SystemInfo.systemMemorySize >= 2100)
        {
            Gameplay_Script_Handler.gsh.secondcutsceneParticles.SetActive(true);
        }
        
        yield return new WaitForSeconds(0.75f);
        
        // The HUD is hidden only after the first 0.75-second wait, and the same elements are
        // restored at the end.
        Gameplay_Script_Handler.gsh.hide_all_game_play_buttons();
        Gameplay_Script_Handler.gsh.AmmoCounter.SetActive(false);
        Gameplay_Script_Handler.gsh.AmmoCounterBg.SetActive(false);
        Gameplay_Script_Handler.gsh.MiniMap.SetActive(false);
        Gameplay_Script_Handler.gsh.CrossHair.SetActive(false);

        Gameplay_Script_Handler.gsh.ConversationDialogue.SetActive(true);
        Gameplay_Script_Handler.gsh.ConversationDialogue.GetComponentInChildren<UnityEngine.UI.Text>().text = "I'm Moving Forward!";
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().clip = Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<CutsceneSoundHandler>().Level2together;
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(1.25f);
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().clip = Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<CutsceneSoundHandler>().Level2Cutplay;
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(3.5f);
        Gameplay_Script_Handler.gsh.ScreenFader.SetActive(true);
        yield return new WaitForSeconds(1.6f);
        Gameplay_Script_Handler.gsh.ScreenFader.SetActive(false);
        Gameplay_Script_Handler.gsh.ConversationDialogue.GetComponentInChildren<UnityEngine.UI.Text>().text = "Take Cover!";
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().clip = Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<CutsceneSoundHandler>().Level2Container;
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(1);
        // The skip button appears partway through, about 8.1 seconds in.
        Gameplay_Script_Handler.gsh.skipButton.SetActive(true);
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().clip = Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<CutsceneSoundHandler>().Level2Cutplay;
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(2.5f);
        Gameplay_Script_Handler.gsh.ScreenFader.SetActive(true);
        yield return new WaitForSeconds(1.1f);
        Gameplay_Script_Handler.gsh.ScreenFader.SetActive(false);
        yield return new WaitForSeconds(2f);
        Gameplay_Script_Handler.gsh.ScreenFader.SetActive(true);
        yield return new WaitForSeconds(1.1f);
        Gameplay_Script_Handler.gsh.ScreenFader.SetActive(false);
        Gameplay_Script_Handler.gsh.ConversationDialogue.GetComponentInChildren<UnityEngine.UI.Text>().text = "Cover Me!";
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().clip = Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<CutsceneSoundHandler>().Level2LastCover;
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(1.5f);
        Gameplay_Script_Handler.gsh.ConversationDialogue.SetActive(false);

        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().clip = Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<CutsceneSoundHandler>().Level2WalkieTalkie;
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().clip = Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<CutsceneSoundHandler>().Level2Cutplay;
        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(4.25f);
        // The cutscene object is hidden before the HUD returns.
        cutSceneObj.SetActive(false);

        Gameplay_Script_Handler.gsh.CutsceneAudioHandler.GetComponent<AudioSource>().Stop();
        Gameplay_Script_Handler.gsh.show_all_game_play_buttons();
        Gameplay_Script_Handler.gsh.AmmoCounter.SetActive(true);
        Gameplay_Script_Handler.gsh.AmmoCounterBg.SetActive(true);
        Gameplay_Script_Handler.gsh.MiniMap.SetActive(true);
        Gameplay_Script_Handler.gsh.CrossHair.SetActive(true);
        Gameplay_Script_Handler.gsh.skipButton.SetActive(false);

        // The companion only becomes active after the cutscene finishes.
        CompanionObj.SetActive(true);
    }
}
