/*
 * Holds the per-store ad network identifiers entered in the Unity inspector. It has three groups
 * of string fields: Google Play (gp prefix), Amazon (am prefix) and App Store (as prefix). Each
 * group lists the same networks under the same name suffixes, so code can choose a group by store
 * and then read the matching field. The class has no behaviour of its own; it only stores the
 * values.
 */
using UnityEngine;

/// <summary>
/// Serializable lets Unity save this object as a nested field of a component and show its strings
/// in the inspector.
/// </summary>
[System.Serializable]
public class CAInspectorAdNetworkIDs {

	/// <summary>
	/// Header only draws a label above the following fields in the inspector; it does not change
	/// how they are stored.
	/// </summary>
	[Header ("Google Play: Ad Keys")]
	public string gpConsoliadsAppKey;
	public string gpChartboostAppID;
	public string gpChartboostAppSignature;
	public string gpAdmobAppID;
	public string gpAdmobBannerAdUnitID;
	public string gpAdmobInterstitialAdUnitID;
	public string gpAdmobRewardedVideoAdUnitID;
	public string gpAdmobNativeAdUnitID;
	public string gpLeadboltAppKey;
	public string gpHeyzapID;
	public string gpRevmobMediaID;
	public string gpUnityadsAppID;
	public string gpAdcolonyAppID;
	public string gpAdcolonyInterstitialZoneID;
	public string gpAdcolonyRewardedZoneID;
	public string gpSupersonicAppKey;
	public string gpApplovinID;
	public string gpVungleID;
	public string gpTapJoyID;
	public string gpTapJoyPlacement;
    public string gpMobVistaAppID;
	public string gpMobVistaAppKey;
	public string gpMobVistaInterstitialID;
	public string gpMobVistaVideoID;
    public string gpFacebookBannerId;
    public string gpFacebookInterstitialUnitId;
    public string gpFacebookRewardedUnitId;
    public string gpFacebookNativeId;
    public string gpStartappDeveloperId;
	public string gpStartappApplicationId; 
	public string gpKidozPubId;
	public string gpKidozSecToken; 
	/// <summary>
	/// The field name is used exactly as spelled. Unity stores inspector values by field name, so
	/// renaming it drops any value already entered for it, and the am and as fields with the same
	/// spelling would no longer match.
	/// </summary>
	public string gpMopubIntesrstialAdUnit;
	public string gpMopubRewardedAdUnit;
	public string gpVunglePlacementName;
	public string gpInmobiAccountID;
	public string gpInmobiInterstitialPlacement;
	public string gpInmobiRewardedVideoPlacement;
	public string gpInmobiBannerAdPlacement;
	public string gpMobfoxInterstitialAdUnit;
	public string gpMobfoxRewardedVideoAdUnit;
	public string gpMyTargetInterstitialSlotID;
    public string gpMyTargetBannerAdSlotID;
    public string gpOguryInterstitialAdUnit;
    public string gpOguryRewardedVideoAdUnit;
    public string gpOguryAPIKey;

	/// <summary>
	/// The Amazon group mirrors the Google Play group name for name, with the am prefix. A network
	/// added to one group needs a matching field in the other two.
	/// </summary>
	[Header ("Amazon Ad Keys")]
	public string amConsoliadsAppKey;
	public string amChartboostAppID;
	public string amChartboostAppSignature;
	public string amAdmobAppID;
	public string amAdmobBannerAdUnitID;
	public string amAdmobInterstitialAdUnitID;
	public string amAdmobRewardedVideoAdUnitID;
	public string amAdmobNativeAdUnitID;
	public string amLeadboltAppKey;
	public string amHeyzapID;
	public string amRevmobMediaID;
	public string amUnityadsAppID;
	public string amAdcolonyAppID;
	public string amAdcolonyInterstitialZoneID;
	public string amAdcolonyRewardedZoneID;
	public string amSupersonicAppKey;
	public string amApplovinID;
	public string amVungleID;
	public string amTapJoyID;
	public string amTapJoyPlacement;
	public string amMobVistaAppID;
	public string amMobVistaAppKey;
	public string amMobVistaInterstitialID;
	public string amMobVistaVideoID;
    public string amFacebookBannerId;
    public string amFacebookInterstitialUnitId;
    public string amFacebookRewardedUnitId;
    public string amFacebookNativeId;
    public string amStartappDeveloperId;
	public string amStartappApplicationId; 
	public string amKidozPubId;
	public string amKidozSecToken; 
	public string amMopubIntesrstialAdUnit;
	public string amMopubRewardedAdUnit;
	public string amVunglePlacementName;
	public string amInmobiAccountID;
	public string amInmobiInterstitialPlacement;
	public string amInmobiRewardedVideoPlacement;
	public string amInmobiBannerAdPlacement;
	public string amMobfoxInterstitialAdUnit;
	public string amMobfoxRewardedVideoAdUnit;
    public string amMyTargetInterstitialSlotID;
    public string amMyTargetBannerAdSlotID;
    public string amOguryInterstitialAdUnit;
    public string amOguryRewardedVideoAdUnit;
    public string amOguryAPIKey;

	/// <summary>
	/// The App Store group follows the same names with the as prefix.
	/// </summary>
	[Header ("App Store: Ad Keys")]
	public string asConsoliadsAppKey;
	public string asChartboostAppID;
	public string asChartboostAppSignature;
	public string asAdmobAppID;
	public string asAdmobBannerAdUnitID;
	public string asAdmobInterstitialAdUnitID;
	public string asAdmobRewardedVideoAdUnitID;
	public string asAdmobNativeAdUnitID;
	public string asLeadboltAppKey;
	public string asHeyzapID;
	public string asRevmobMediaID;
	public string asUnityadsAppID;
	public string asAdcolonyAppID;
	public string asAdcolonyInterstitialZoneID;
	public string asAdcolonyRewardedZoneID;
	public string asSupersonicAppKey;
	public string asApplovinID;
	public string asVungleID;
	public string asTapJoyID; 
	public string asTapJoyPlacement;
	public string asMobVistaAppID;
	public string asMobVistaAppKey;
	public string asMobVistaInterstitialID;
	public string asMobVistaVideoID;
    public string asFacebookBannerId;
    public string asFacebookInterstitialUnitId;
    public string asFacebookRewardedUnitId;
    public string asFacebookNativeId;
    public string asStartappDeveloperId;
	public string asStartappApplicationId; 
	public string asKidozPubId;
	public string asKidozSecToken; 
	public string asMopubIntesrstialAdUnit;
	public string asMopubRewardedAdUnit;
	public string asVunglePlacementName;
	public string asInmobiAccountID;
	public string asInmobiInterstitialPlacement;
	public string asInmobiRewardedVideoPlacement;
	public string asInmobiBannerAdPlacement;
	public string asMobfoxInterstitialAdUnit;
	public string asMobfoxRewardedVideoAdUnit;
    public string asMyTargetInterstitialSlotID;
    public string asMyTargetBannerAdSlotID;
    public string asOguryInterstitialAdUnit;
    public string asOguryRewardedVideoAdUnit;
    public string asOguryAPIKey;
}
