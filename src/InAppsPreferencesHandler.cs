/*
 * Keeps one store handler alive across scene loads and disables the store buttons for purchases
 * already owned or no longer needed. Start runs the check once, reading PlayerPrefs flags, the ads
 * state, and the menu handler's level count and weapon selection.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class InAppsPreferencesHandler : MonoBehaviour
{
    public GameObject[] StoreButtons;

    public static InAppsPreferencesHandler InappsInstance;

    private void Awake()
    {
        // A later instance replaces the earlier one and destroys that one's GameObject, so the
        // newest copy wins.
        if(InappsInstance == null)
        {
            InappsInstance = this;
        }
        else if (InappsInstance != this)
        {
            Destroy(InappsInstance.gameObject);
            InappsInstance = this;
        }
        DontDestroyOnLoad(this.gameObject);
    }
    // Start is called before the first frame update
    void Start()
    {
        StoreButtonChecker();
    }
    /// <summary>
    /// This only disables buttons and never re-enables them. Slots are 0 god mode, 1 double damage,
    /// 2 levels, 3 ads and 5 weapons, and slot 4 is not checked.
    /// </summary>
    public void StoreButtonChecker()
    {
        if(PlayerPrefs.GetInt(MyGameConstants.GodMode, 0) == 1)
        {
            StoreButtons[0].GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt(MyGameConstants.DoubleDamage, 0) == 1)
        {
            StoreButtons[1].GetComponent<Button>().interactable = false;
        }
        // Locked once the unlocked level reaches the menu's level count; beating the last level
        // raises it one past. The unlocked level defaults to 1.
        if(PlayerPrefs.GetInt(MyGameConstants.unlockedLevelPref, 1)>= Menus_Script_Handler.msh.level.Length)
        {
            StoreButtons[2].GetComponent<Button>().interactable = false;
        }
        if (AdsUtility.areAdsRemoved())
        {
            StoreButtons[3].GetComponent<Button>().interactable = false;
        }
        if (Menus_Script_Handler.msh.WeaponSelection.GetComponent<WeaponSelectionScript>().areAllWeaponsUnlocked())
        {
            StoreButtons[5].GetComponent<Button>().interactable = false;
        }
    }
}
