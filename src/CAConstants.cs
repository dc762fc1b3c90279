using UnityEngine;

/// <summary>
/// Constant file for the SDK
/// </summary>
public static class CAConstants {

    /// <summary>
    /// These strings are request outcome values that are compared elsewhere, so changing them
    /// changes what those comparisons match.
    /// </summary>
    public const string REQUEST_LOADED = "loaded";
    public const string REQUEST_FAILED = "failed";
    
    // consoliads sdk version
    public const string ConsoliAdsVersion = "3.3.21";
    // consoliads sdk version id
    public const string sdkVersionID = "91";
    // load threshold
    public const float LOAD_THRESHOLD = 5f;

	// ad keys
	public const string ADAPP_KEY = "appKey";
	public const string ADAPP_ID = "appID";
	public const string ADUNIT_ID = "adUnitID";
	public const string EXTRA_ID_1 = "extraID_1";
    
    //Network error message
    public static string networkErrorMsg = "Sorry! There was a Network Error";
}
