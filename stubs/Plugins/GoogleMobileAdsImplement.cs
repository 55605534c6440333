// Stand-in for the ads plug-in (GoogleMobileAdsImplement), not the plug-in itself: no ad network is
// reached; an interstitial is only logged.
using UnityEngine;

public class GoogleMobileAdsImplement
{
	static GoogleMobileAdsImplement instance;

	public static GoogleMobileAdsImplement Instance {
		get {
			if (instance == null) {
				instance = new GoogleMobileAdsImplement ();
			}
			return instance;
		}
	}

	public void ShowInterstitial ()
	{
		Debug.Log ("Ads: interstitial shown");
	}
}
