/*
 * Adapter that forwards interstitial calls to CAWrapper, passing placeholder enums as ints and
 * starting profiling before init and show.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

internal class CAInterstitial : AdNetwork { 

	public override IEnumerator initialize(string gameObjectName, string uniqueDeviceID, bool userConsent) {
		// Init code profiler
		myProfiler = new CodeProfiler ();
		myProfiler.Start (GetType ().Name, "initialize", string.Empty);
		// Init runs only when the SDK is not yet initialized, using the app id found in adIDs
		// under ADAPP_ID.
		if (!CAWrapper.sdkInitialized) {
			//Initialize SDK
            CAWrapper.init (adIDs[(CAConstants.ADAPP_ID)], gameObjectName, uniqueDeviceID, userConsent);
		}
		yield return "success";
	}

	public override bool showAd() {
		myProfiler.Start (GetType ().Name, "showAd", string.Empty);
		// Shows for shownForPlaceholder, a field set before this call, not for a parameter.
		return CAWrapper.showInterstitial((int)shownForPlaceholder);
	}

	public override bool isAdAvailable (PlaceholderName placeholder = PlaceholderName.None) {
		return CAWrapper.hasInterstitialForScene((int)placeholder);
	}

	public override void loadAdForScene (PlaceholderName placeholder = PlaceholderName.None) {
		CAWrapper.loadInterstitialForScene((int)placeholder);
	}

    public override void setUserConsent(bool userConsent) {

    }
}
