/*
 * On level 1 only, activates the landing character at the stored character index, which defaults
 * to 0 when unset.
 */
using UnityEngine;

public class LandingCharacter : MonoBehaviour
{
    public GameObject[] LandingChars;
    private void Awake()
    {
        if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 1)
        {
            LandingCharOn();
        }
    }
    public void LandingCharOn()
    {
        LandingChars[PlayerPrefs.GetInt(MyGameConstants.characterPrefs)].SetActive(true);
    }
}
