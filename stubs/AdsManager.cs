// Stand-in for the ad service (banner and interstitial ads): it shows no ad and logs each call.
using UnityEngine;

public class AdsManager {
	public static AdsManager instance = new AdsManager ();

	public void showBanner () {
		Debug.Log ("ads: banner shown");
	}

	public void hideBanner () {
		Debug.Log ("ads: banner hidden");
	}

	public void loadInterstitial (int id) {
		Debug.Log ("ads: interstitial " + id + " loaded");
	}

	public void showInterstitial (int id) {
		Debug.Log ("ads: interstitial " + id + " shown");
	}
}
