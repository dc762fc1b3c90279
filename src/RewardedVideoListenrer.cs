/// <summary>
/// Told when the player has watched a rewarded video to its end.
/// </summary>
public interface RewardedVideoListenrer
{
    void RewardedVideoComplete();
}
