/*
 * Activates each direct child of this object when DialogueAnimationCompleted is called, for
 * example from an animation event.
 */
using UnityEngine;
using UnityEngine.Events;

public class AnimationEventHandler : MonoBehaviour
{
    public void DialogueAnimationCompleted()
    {
        for (int i = 0; i < transform.GetChildCount(); i++)
        {
            transform.GetChild(i).gameObject.SetActive(true);
        }
    }
}
