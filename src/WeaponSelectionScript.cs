using UnityEngine;

/// <summary>
/// The weapon shop: tells whether every weapon it sells is owned.
/// </summary>
public class WeaponSelectionScript : MonoBehaviour
{
    // The weapon slots the shop sells, as saved under weaponsPref plus the slot.
    public int[] weaponSlots;

    public bool areAllWeaponsUnlocked()
    {
        foreach (int slot in weaponSlots)
        {
            if (PlayerPrefs.GetInt(MyGameConstants.weaponsPref + slot, 0) != 1)
            {
                return false;
            }
        }
        return true;
    }
}
