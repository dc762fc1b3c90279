/*
 * Holds audio clips set in the Inspector for level cutscenes. It plays nothing itself, so the
 * clips are reached only through these public fields.
 */
using UnityEngine;

public class CutsceneSoundHandler : MonoBehaviour
{
    #region Level Details

    #region Level 2 Sounds
    [Header("General")]
    public AudioClip AeroplaneSound;
    public AudioClip BackGroundThriller;
    public AudioClip ChaseMusic;
    public AudioClip SuspenseMusic;
    public AudioClip MaleSound;
    public AudioClip FemaleSound;
    public AudioClip AirSound;
    public AudioClip BuckleUpFemale;
    public AudioClip StayAlertMale;
    public AudioClip Level2Container;

    public AudioClip Level2Cutplay;
    public AudioClip Level2LastCover;
    public AudioClip Level2together;
    public AudioClip Level2WalkieTalkie;
    #endregion
    #endregion
}
