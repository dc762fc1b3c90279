/*
 * Follows the scripted parts of the first three levels. These are timed cutscenes with their
 * spoken lines, skip buttons, the landing, trigger zones that complete or fail a level, and the
 * escort's alerts. Time advances only through wait commands, so the waits mark when each line,
 * animation or state change is due.
 */
using UnityEngine;
using Xunit;

// The skydive of level 1, the companion cutscene of level 2 and the escort of level 3.
public class LevelTests : GameTest
{
    [Fact]
    public void JumpStartsThePlaneCutsceneWithItsLinesAndSkipDropsTheParachute()
    {
        // Jump is clicked only after the dialogue's animation event. It hides the dialogue, brings
        // in the fader and starts the plane sound.
        StartLevel(1);
        Assert.True(Shown("Starting_Dialogue"));
        Assert.False(Shown("CrossHair"));
        Play("event Starting_Dialogue DialogueAnimationCompleted", "click Jump");
        Assert.False(Shown("Starting_Dialogue"));
        Assert.True(Shown("ScreenFader"));
        Assert.Contains("CutsceneAudioHandler plays AeroplaneSound", Play("look CutsceneAudioHandler"));

        // The cutscene is up at 2 s with no skip button yet. The first line and its male voice are
        // due by 7 s, and the second line by 8 s.
        Play("wait 2");
        Assert.True(Shown("FirstLevelCutScene"));
        Assert.False(Shown("skipButton"));
        string lines = Play("wait 5", "look ConversationDialogue", "look CutsceneAudioHandler", "wait 1", "look ConversationDialogue");
        Assert.Contains("ConversationText \"It's Time to Jump!\"", lines);
        Assert.Contains("plays MaleSound", lines);
        Assert.Contains("ConversationText \"Let's GO!\"", lines);

        // Skip must also stop the cutscene audio and free the parachute, the same state the
        // unskipped cutscene reaches on its own.
        Play("click skipButton");
        Assert.False(Shown("FirstLevelCutScene"));
        Assert.False(Shown("ConversationDialogue"));
        Assert.False(Shown("skipButton"));
        Assert.True(Shown("gp_4"));
        Assert.False(Get<AudioSource>("CutsceneAudioHandler").isPlaying);
        Assert.False(Get<Rigidbody>("ParachuteRigidBody").isKinematic);
    }

    [Fact]
    public void PlaneCutsceneEndsByItselfAndDropsTheParachute()
    {
        StartLevel(1);
        // Left alone, the parachute is still kinematic 24.7 s after Jump and is released by 24.9
        // s.
        Play("event Starting_Dialogue DialogueAnimationCompleted", "click Jump", "wait 24.7");
        Assert.True(Get<Rigidbody>("ParachuteRigidBody").isKinematic);
        Play("wait 0.2");
        Assert.False(Get<Rigidbody>("ParachuteRigidBody").isKinematic);
        Assert.False(Shown("FirstLevelCutScene"));
        Assert.True(Shown("gp_4"));
    }

    [Fact]
    public void LandingFadesToTheObjectivesAndTheDestinationCompletesTheLevel()
    {
        StartLevel(1);
        // The landing companion starts with isRight set, is idle by 1.5 s, and by 2 s stands
        // further along +x than where it began.
        Assert.True(Shown("LandingChars1"));
        Assert.True(Get<Animator>("DummyCampanion").GetBool("isRight"));
        Vector3 start = GameObject.Find("DummyCampanion").transform.localPosition;
        Play("wait 1.5");
        Assert.True(Get<Animator>("DummyCampanion").GetBool("isIdle"));
        Play("wait 0.5");
        Assert.True(GameObject.Find("DummyCampanion").transform.localPosition.x > start.x);

        // The Destination event fades over 1.5 s into the objectives. After that only a
        // Diver-tagged collider completes the level, hiding gp_4 at once and showing
        // level_complete 0.1 s later with 500 paid and level 2 unlocked.
        Assert.Contains("fade over 1.5 s", Play("event Destination Triggered"));
        Assert.False(Shown("cutSceneObj"));
        Assert.Contains("objectives \"Skydive to the landing zone\"", Play("look objective_dailoug"));

        Play("click ObjectivesOk", "enter Destination Player");
        Assert.False(Shown("level_complete"));
        Play("enter Destination Diver");
        Assert.False(Shown("gp_4"));
        Play("wait 0.1");
        Assert.True(Shown("level_complete"));
        Assert.Equal(2, Pref(MyGameConstants.unlockedLevelPref));
        Assert.Equal(500, MyGameConstants.getCash());
    }

    [Fact]
    public void LevelFailTriggerFailsTheLevel()
    {
        StartLevel(1);
        // The fail trigger ignores an Untagged collider. A Diver entering it fails the level and
        // hides Level1.
        Play("enter LevelFailTrigger Untagged");
        Assert.False(Shown("level_fail"));
        Play("enter LevelFailTrigger Diver");
        Assert.True(Shown("level_fail"));
        Assert.False(Shown("Level1"));
    }

    [Fact]
    public void CompanionCutsceneSpeaksItsLinesAndSkipShowsTheCompanion()
    {
        // Level 2's cutscene starts on ObjectivesOk, and its lines are checked at 0.8 s and 7.2 s.
        // The crosshair and companion stay hidden until Skip at 8.2 s.
        StartLevel(2);
        Play("click ObjectivesOk");
        Assert.True(Shown("cutSceneObj"));
        Assert.Contains("plays Level2Cutplay", Play("look CutsceneAudioHandler"));
        string lines = Play("wait 0.8", "look ConversationDialogue", "wait 6.4", "look ConversationDialogue");
        Assert.False(Shown("CrossHair"));
        Assert.Contains("ConversationText \"I'm Moving Forward!\"", lines);
        Assert.Contains("ConversationText \"Take Cover!\"", lines);
        Assert.False(Shown("CompanionObj"));

        Play("wait 1", "click skipButton");
        Assert.False(Shown("cutSceneObj"));
        Assert.False(Shown("ConversationDialogue"));
        Assert.True(Shown("CompanionObj"));
        Assert.True(Shown("CrossHair"));
        Assert.False(Get<AudioSource>("CutsceneAudioHandler").isPlaying);
    }

    [Fact]
    public void EscortWakesEnemiesHaltsAndMovesTheCompanionAndCountsGrenades()
    {
        StartLevel(3);
        Play("click ObjectivesOk");
        Assert.Equal("WalkWithBag", Get<Animation>("CampanionOnWP").playing);

        // Alert 0 wakes only AlertEnemy1, pauses the companion's spline and swaps its walk for an
        // idle or crouch.
        Play("event AIAlert AlertEnemiesOnWayPoints 0");
        Assert.True(Shown("AlertEnemy1"));
        Assert.False(Shown("AlertEnemy2"));
        Assert.Contains("NotifierImageObj \"Clear My Way!Give Cover\"", Play("look NotifierImageObj"));
        Assert.Contains(Get<Animation>("CampanionOnWP").playing, new[] { "IdleBag", "Crouch" });
        Assert.True(Get<SWS.splineMove>("CampanionOnWP").paused);

        // The companion alert stops AlertEnemy1's timer and resumes the walk, and the notifier
        // clears within 3.1 s.
        Play("event AIAlert AlertCampanion 0");
        Assert.True(Get<TimeScript>("AlertEnemy1").Stop);
        Assert.Equal("Nice Shot!Way Cleared.", Get<UnityEngine.UI.Text>("NotifierImageObj").text);
        Assert.Equal("WalkWithBag", Get<Animation>("CampanionOnWP").playing);
        Assert.False(Get<SWS.splineMove>("CampanionOnWP").paused);
        Play("wait 3.1");
        Assert.False(Shown("NotifierImageObj"));
        Assert.Contains("GernadeCount \"5\"", Play("look GernadeCount"));

        // Exiting with a Flesh collider clears InTrigger. The player entering AIAlert wakes
        // enemies 2 and 3 and hides the trigger itself.
        Assert.Contains("HidingEnemy InTrigger", Play("look HidingEnemy"));
        Play("exit HidingEnemy Flesh");
        Assert.False(Get<Animator>("HidingEnemy").GetBool("InTrigger"));

        Play("enter AIAlert Player");
        Assert.True(Shown("AlertEnemy2") && Shown("AlertEnemy3"));
        Assert.False(Shown("AIAlert"));
    }
}
