/*
 * Displays the referenced weapon's ammo count in the attached Text and refreshes it once a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GernadeCountHandler : MonoBehaviour
{
    public WeaponBehavior Ref;
    Text textComponent;
    int previous;
    void Start()
    {
        textComponent = GetComponent<Text>();
        StartCoroutine(UpdateAmmo());
        previous = Ref.ammo;

    }
    IEnumerator UpdateAmmo()
    {
        yield return new WaitForSeconds(1);

        if(previous != Ref.ammo)
        {
            previous = Ref.ammo;
        }
        textComponent.text = Ref.ammo.ToString();
        // Each run starts a fresh coroutine after its one-second wait, so the refresh repeats
        // indefinitely.
        StartCoroutine(UpdateAmmo());
    }
}
