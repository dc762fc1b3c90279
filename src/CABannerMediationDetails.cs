/*
 * Serializable banner settings: the banner network, an enabled flag, size and screen position.
 */
using UnityEngine;

[System.Serializable]
public class CABannerMediationDetails {

	public AdNetworkNameBanner adType = AdNetworkNameBanner.NONE;
	public bool enabled;
    public BannerSize size = BannerSize.SmartBanner;
    public BannerPosition position;
}
