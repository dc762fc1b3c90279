/*
 * Sways a parachuting companion back and forth with a coroutine that restarts itself after each
 * pass. Each pass increments counter. Passes 1–24 nudge it toward +x+y+z with the isRight
 * animation, and passes 25–49 nudge it toward −x−y+z with isLeft. Each pass waits 2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DummyCampanionHandler : MonoBehaviour
{
    Animator animComponent;
    public int counter;
    private Vector3 StartPosition, NegativeStartPosition;
    private void Start()
    {
        animComponent = GetComponent<Animator>();
        StartCoroutine(DummyCampanionParachute());
        StartPosition = transform.localPosition;
    }
    IEnumerator DummyCampanionParachute()
    {
        counter++;
        if (counter>0 && counter < 25)
        {            
            // The Lerp covers only deltaTime×15 of the 0.01 step. At a deltaTime of 0.02, that is
            // 0.3 of it, or 0.003 per axis, so speed follows frame time.
            transform.localPosition = Vector3.Lerp(transform.localPosition, transform.localPosition + new Vector3(0.01f, 0.01f, 0.01f), Time.deltaTime * 15);            
            if (counter == 24)
            {
                NegativeStartPosition = transform.localPosition;
            }
            animComponent.SetBool("isRight", true);
            animComponent.SetBool("isIdle", false);
            yield return new WaitForSeconds(1.5f);           
            animComponent.SetBool("isIdle", true);
            animComponent.SetBool("isRight", false);
            yield return new WaitForSeconds(0.5f);
        }
        if (counter>24 && counter<50)
        {
            transform.localPosition = Vector3.Lerp(transform.localPosition, transform.localPosition + new Vector3(-0.01f, -0.01f, 0.01f), Time.deltaTime * 15);
            if (counter == 49)
            {
                // Resetting to 0 means the next pass increments to 1 and re-enters the rightward
                // phase.
                counter = 0;
            }
            animComponent.SetBool("isLeft", true);
            animComponent.SetBool("isIdle", false);
            yield return new WaitForSeconds(1.5f);
            animComponent.SetBool("isLeft", false);
            animComponent.SetBool("isIdle", true);
            yield return new WaitForSeconds(0.50f);
        }
        // Each pass starts the next one, so a single chain keeps running until coroutines are
        // stopped or the object is disabled.
        StartCoroutine(DummyCampanionParachute());
    }
}
