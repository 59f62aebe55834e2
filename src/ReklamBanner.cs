using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds;

/// <summary>
/// Start and OnDestroy have empty bodies, so attaching this does nothing.
/// </summary>
public class ReklamBanner : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	
	
	void OnDestroy(){

	}

}
