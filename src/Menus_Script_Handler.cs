using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Main menu: the level buttons, the way into the character selection and the start of play.
/// </summary>
public class Menus_Script_Handler : MonoBehaviour
{
    public static Menus_Script_Handler msh;
    public GameObject[] level;
    public GameObject WeaponSelection;
    public GameObject main_menu_screen;

    void Awake()
    {
        msh = this;
    }

    void Start()
    {
        SoundManager_Script._instance.playMusic_Sound(SoundManager_Script._instance.mmSound);
        // Level button n can be chosen once level n is unlocked.
        int unlockedLevel = PlayerPrefs.GetInt(MyGameConstants.unlockedLevelPref, 1);
        for (int i = 0; i < level.Length; i++)
        {
            level[i].GetComponent<Button>().interactable = i + 1 <= unlockedLevel;
        }
        // Back from gameplay with the coins for a character not yet owned: the selection opens on it.
        if (PlayerPrefs.GetString("Coming_From_GP", "No") == "Yes")
        {
            PlayerPrefs.SetString("Coming_From_GP", "No");
            if (PlayerPrefs.GetInt(MyGameConstants.characterSelection, 0) == 1)
            {
                openCharacterSelection();
                RobotSelectionHandler.rsh.OntoSpecificCharacter();
            }
        }
    }

    public void levelButtonPressed(int levelNumber)
    {
        SoundManager_Script._instance.buttonClickSound();
        PlayerPrefs.SetInt(MyGameConstants.currentLevelPref, levelNumber);
        openCharacterSelection();
    }

    void openCharacterSelection()
    {
        main_menu_screen.SetActive(false);
        RobotSelectionHandler.rsh.gameObject.SetActive(true);
    }

    public void playButton()
    {
        SceneManager.LoadScene("GamePlay");
    }
}
