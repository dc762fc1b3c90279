/*
 * When a collider tagged Diver enters, sets DiverInTrigger on the shared gameplay handler and
 * hides gp_4. It then waits briefly, resets the time scale to 1 and calls the handler's
 * level-complete dialogue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestinationTriggered : MonoBehaviour
{
    public enum TriggerType { OnGroundReached };

    public TriggerType type;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Diver"))
        {
            Gameplay_Script_Handler.gsh.DiverInTrigger = true;
            StartCoroutine(LevelDelayedDialogue());
        }
    }
    IEnumerator LevelDelayedDialogue()
    {
        Gameplay_Script_Handler.gsh.gp_4.SetActive(false);
        // This wait counts scaled time, so it only ends while timeScale is above zero.
        yield return new WaitForSeconds(0.1f);
        Time.timeScale = 1;
        Gameplay_Script_Handler.gsh.level_complete_dailoug();
    }

    void Triggered()
    {
        switch (type)
        {
            case TriggerType.OnGroundReached:
                GetComponentInParent<LevelModel>().OnReachedGround();
                break;
        }
    }
}
