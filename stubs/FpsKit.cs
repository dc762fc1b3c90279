// Stand-in for the first-person shooter kit the levels are built on: the player, its weapons,
// the enemy AI and the fader, with the fields the scripts read and write.
using UnityEngine;

public class AI : MonoBehaviour
{
    public bool spawned;
}

public class TimeScript : MonoBehaviour
{
    public bool Stop;
}

public class WeaponBehavior : MonoBehaviour
{
    public int ammo;
    public bool haveWeapon;
}

public class FPSPlayer : MonoBehaviour
{
    public bool paused;
    public GameObject weaponObj;
    public GameObject levelLoadFadeObj;
    public WeaponBehavior WeaponBehaviorComponent;

    public void SwayCamera()
    {
        Debug.Log("FPSPlayer: camera sway");
    }
}

public class PlayerWeapons : MonoBehaviour
{
    public int maxWeapons;
    public GameObject[] weaponOrder;
    public int firstWeapon;

    // Equips weaponOrder[firstWeapon]: that weapon on, the others off.
    void Start()
    {
        for (int i = 0; i < weaponOrder.Length; i++)
        {
            weaponOrder[i].SetActive(i == firstWeapon);
        }
        GetComponentInParent<FPSPlayer>().WeaponBehaviorComponent = weaponOrder[firstWeapon].GetComponent<WeaponBehavior>();
    }
}

public class LevelLoadFade : MonoBehaviour
{
    public void FadeAndLoadLevel(Color fadeColor, float fadeLength, bool fadeIntoView)
    {
        Debug.Log("LevelLoadFade: fade over " + fadeLength + " s");
    }
}

namespace TacticalAI
{
    public class TargetScript : MonoBehaviour
    {
    }
}
