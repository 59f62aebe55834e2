/*
 * Tries once, when the object starts, to show a Heyzap ad. The order is the same as
 * AdvertiseManager.ShowAds: video, interstitial, then incentivized on the "default" tag, with a
 * log when none is ready.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds;

public class ReklamInterstital : MonoBehaviour {



	// Use this for initialization
	void Start () {
		ReklamiGoster ();
	}

	private void ReklamiGoster()
	{
		if (HZVideoAd.isAvailable("default")) {
			HZVideoAd.show ("default");
			Debug.Log ("hz video");
		} else if (HZInterstitialAd.isAvailable ("default")) {
			HZInterstitialAd.show ("default");
			Debug.Log ("hz Interstital");
		} else if (HZIncentivizedAd.isAvailable ("default")) {
			HZIncentivizedAd.show ("default");
			Debug.Log ("hz Incent");
		} else {
			Debug.Log ("no ads");
		}
	}

}
