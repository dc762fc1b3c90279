/*
 * Serializable interstitial mediation settings: the network order, a failover network, a
 * first-show skip flag and a counter.
 */
using UnityEngine;

[System.Serializable]
public class CAInterstitialMediationDetails {
	int count;
	bool isFirst = true;
	public bool skipFirst;
	public AdNetworkNameInterstitial failOver = AdNetworkNameInterstitial.EMPTY;
	public AdNetworkNameInterstitial[] networkList;

	/// <summary>
	/// Returns true only on the first read for each instance, because every read clears the flag.
	/// </summary>
	public bool IsFirst {
		get {
			bool value = isFirst;
			isFirst = false;
			return value;
		}
	}

	public int Count {
		get {
			return count;
		}
		set {
			count = value;
		}
	}
}
