/*
 * Wakes a set of enemies and shows short on-screen messages while a companion walks a spline path.
 * When the Player enters this trigger, every listed enemy is activated and the trigger is
 * destroyed. The two public calls take an index into the same list. They each set the notifier
 * text, restart the one shared message coroutine, and pause or resume the companion's splineMove
 * with a matching animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SWS;
using UnityEngine.UI;

public class AIAlert : MonoBehaviour
{
    public List<AI> _RFPSenemiesModern;
    public GameObject CampanionOnWP, NotifierImageObj,Timer;
    /// <summary>
    /// Random.Range with ints excludes its upper bound, so 0 and 2 give only 0 or 1.
    /// </summary>
    private int Rand;
    private void Start()
    {
        // Only when selectedLevel_Prefs is 3 does the companion start in its walking clip.
        if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 3)
        {
            CampanionOnWP.GetComponent<Animation>().CrossFade("WalkWithBag");
        }
    }
    private void OnTriggerEnter(Collider other)
    {   
        if (other.gameObject.CompareTag("Player"))
        {
            AlertEnemies();
        }
    }
    private void AlertEnemies()
    {
        foreach (AI item in _RFPSenemiesModern)
        {
            // Null entries in the list are skipped, so destroyed enemies don't throw here.
            if (item != null)
            {
                item.gameObject.SetActive(true);
            }
        }
        // Destroying the trigger makes the wake-up happen once. Any running notifier coroutine on
        // this object stops with it, so its image is hidden here.
        NotifierImageObj.SetActive(false);
        Destroy(gameObject);
    }
    IEnumerator NotifierImageWait()
    {
        // Both alert calls reuse this, and each stops the one before, so the newer message gets
        // its full 3 s.
        yield return new WaitForSeconds(0.01f);
        NotifierImageObj.SetActive(true);
        yield return new WaitForSeconds(3.01f);
        NotifierImageObj.SetActive(false);
    }
    public void AlertEnemiesOnWayPoints(int i)
    {
        // i must be a valid index into _RFPSenemiesModern.
        _RFPSenemiesModern[i].gameObject.SetActive(true);
        NotifierImageObj.GetComponentInChildren<Text>().text = "Clear My Way!Give Cover";
        StopAllCoroutines();
        StartCoroutine(NotifierImageWait());
        // Half the time the companion idles with the bag, otherwise it crouches, while its path is
        // paused.
        Rand = Random.Range(0, 2);
        if (Rand == 0)
        {
            CampanionOnWP.GetComponent<Animation>().CrossFade("IdleBag");
        }
        else
        {
            CampanionOnWP.GetComponent<Animation>().CrossFade("Crouch");
        }
        CampanionOnWP.GetComponent<splineMove>().Pause(0f);
    }
    public void AlertCampanion(int j)
    {
        // This enemy is not deactivated; only its TimeScript Stop flag is set before the companion
        // resumes.
        _RFPSenemiesModern[j].gameObject.GetComponent<TimeScript>().Stop = true;
        NotifierImageObj.GetComponentInChildren<Text>().text = "Nice Shot!Way Cleared.";
        StopAllCoroutines();
        StartCoroutine(NotifierImageWait());
        CampanionOnWP.GetComponent<Animation>().CrossFade("WalkWithBag");
        CampanionOnWP.GetComponent<splineMove>().Resume();
    }
}
