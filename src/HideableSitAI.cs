/*
 * Clears the enemy animator's InTrigger flag when a collider tagged Flesh leaves this trigger.
 */
using UnityEngine;

public class HideableSitAI : MonoBehaviour
{
    public Animator EnemyAnimator;
    public void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Flesh" ) && EnemyAnimator != null)
        {
            EnemyAnimator.SetBool("InTrigger", false);
        }
    }

    
}
