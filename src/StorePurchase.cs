/*
 * Listens for Google billing answers from Start until OnDestroy and turns paid answers into saved
 * PlayerPrefs flags: no_ads also hides the banner, and night_vision_gun sets Weapon2Status.
 */
using UnityEngine;
using Prime31;

public class StorePurchase : MonoBehaviour {
	public static bool purchase_click;

	void Start () {
		purchase_click = false;
		GoogleIAB.purchaseAnswered += purchaseAnswered;
	}

	void OnDestroy () {
		// GoogleIAB's event is static, so without this it would keep calling this component after
		// its scene is unloaded.
		GoogleIAB.purchaseAnswered -= purchaseAnswered;
	}

	void purchaseAnswered (string sku, bool paid) {
		if (paid && sku == "no_ads") {
			PlayerPrefs.SetInt ("no_ads", 1);
			PlayerPrefs.Save ();
			AdsManager.instance.hideBanner ();
		}
		if (paid && sku == "night_vision_gun") {
			PlayerPrefs.SetInt ("Weapon2Status", 1);
			PlayerPrefs.Save ();
		}
		// Any answer frees the buttons for another request.
		purchase_click = false;
	}
}
