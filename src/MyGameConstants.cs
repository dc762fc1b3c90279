using UnityEngine;

/// <summary>
/// The pref key names and the flags that the menu and the gameplay scripts share.
/// </summary>
public static class MyGameConstants
{
    public const string cashPref = "Cash";
    public const string totalCoinsEarned = "TotalCoinsEarned";
    public const string currentLevelPref = "CurrentLevel";
    public const string unlockedLevelPref = "UnlockedLevel";
    public const string characterPrefs = "Character";
    public const string characterSelection = "CharacterSelection";
    public const string prev_robot = "PrevRobot";
    public const string robot1 = "Robot1";
    public const string robot2 = "Robot2";
    public const string robot3 = "Robot3";
    public const string RobotSelectionFirstTime = "RobotSelectionFirstTime";
    public const string weaponsPref = "Weapon";
    public const string equippedWeapon = "EquippedWeapon";
    public const string gernadesQuantity = "GernadesQuantity";
    public const string GodMode = "GodMode";
    public const string DoubleDamage = "DoubleDamage";
    public const string removeAdsPref = "RemoveAds";
    public const string fxVolume = "FxVolume";
    public const string musicVolume = "MusicVolume";

    public static bool PlayLevel;
    public static bool isWatchVideoLevel;
    public static bool addCoins;
    public static int currentRobot;

    public static int getCash()
    {
        return PlayerPrefs.GetInt(cashPref, 0);
    }

    public static void SetCash(int cash)
    {
        PlayerPrefs.SetInt(cashPref, cash);
    }
}
