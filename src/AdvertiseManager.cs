/*
 * Keeps one ad object alive across scene loads, starts the Heyzap SDK with the publisher ID in
 * Start, and lets other code show whichever Heyzap ad is ready through ShowAds. Update also saves
 * a screenshot when Right Shift is pressed.
 */
using UnityEngine;

public class AdvertiseManager : MonoBehaviour
{

	#region SINGLETON PATTERN
	public static AdvertiseManager Instance;
	#endregion
	
	#region HIDDEN VARIABLES
	//ADMOB
	[HideInInspector]
	public string Android_Banner = "YOUR_ADMOB_ANDROID_BANNER_ID";
	[HideInInspector]
	public string Android_Interstital = "YOUR_ADMOB_ANDROID_INTERSTITIAL_ID";
	[HideInInspector]
	public string IOS_Banner = "YOUR_ADMOB_IOS_BANNER_ID";
	[HideInInspector]
	public string IOS_Interstital = "YOUR_ADMOB_IOS_INTERSTITIAL_ID";
	[HideInInspector]
	public string WP8_Banner="YOUR_ADMOB_WP8_BANNER_ID";
	[HideInInspector]
	public string WP8_Interstital="YOUR_ADMOB_WP8_INTERSTITIAL_ID";
	
	
	//HEYZAP
	[HideInInspector]
	private string HeyzapPublisherID = "YOUR_HEYZAP_PUBLISHER_ID";
	
	//Vungle
	[HideInInspector]
	public string Android_VungleID = "YOUR_VUNGLE_ANDROID_APP_ID";

	#endregion

	private void Awake()
	{
		//Singleton Pattern
		if (Instance != null && Instance != this)
		{
			// A duplicate removes its whole GameObject and returns, so the static Instance keeps
			// pointing at the first copy.
			Destroy(gameObject);
			return;
		}

		Instance = this;
		DontDestroyOnLoad(gameObject); //dontdestroy
	}

	void Start () {
		HeyzapAds.start (HeyzapPublisherID, HeyzapAds.FLAG_NO_OPTIONS);
	}
	void Update() {
		if (Input.GetKeyDown(KeyCode.RightShift))
		{
			
			// The file name includes Time.time, the seconds since startup, so captures taken at
			// different times get different files, e.g. motorbike_12.5.png.
			Application.CaptureScreenshot ("motorbike_" + Time.time + ".png");
			print ("captured");
		}
	}

	public void ShowAds()
	{
		// Formats are checked in a fixed order: video, then interstitial, then incentivized, all
		// on the "default" tag. Only the first one that is available is shown; if none is, it only
		// logs.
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
