using ConsoliDLL;
using UnityEngine;

/// <summary>
/// The game's ad calls over the ConsoliAds SDK. Once ads are removed no banner or interstitial is
/// shown; the rewarded video still is.
/// </summary>
public static class AdsUtility
{
    public static bool areAdsRemoved()
    {
        return PlayerPrefs.GetInt(MyGameConstants.removeAdsPref, 0) == 1;
    }

    public static void hideBanner()
    {
        ConsoliAds.Instance.HideBanner();
    }

    public static void showBigBanner(BigBannerPosition position)
    {
        if (!areAdsRemoved())
        {
            ConsoliAds.Instance.ShowBigBanner(position);
        }
    }

    public static void hideBigBanner()
    {
        ConsoliAds.Instance.HideBigBanner();
    }

    public static void showAd(bool isSceneSession)
    {
        if (!areAdsRemoved())
        {
            ConsoliAds.Instance.ShowInterstitial(PlaceholderName.Default, isSceneSession);
        }
    }

    public static void showRewardedVideo(RewardedVideoListenrer listener)
    {
        ConsoliAds.Instance.ShowRewardedVideo(PlaceholderName.Default, listener.RewardedVideoComplete);
    }
}
