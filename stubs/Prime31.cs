// Stand-ins for the Prime31 plug-ins that the menu calls: Google billing, Facebook, Twitter and
// Play Game Services. None of them reaches a service; each logs what it is asked.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31 {
	// Billing: each purchase is answered a second later, unpaid, unless a test has set pays.
	public static class GoogleIAB {
		public static bool pays;
		public static event Action<string, bool> purchaseAnswered;

		public static void purchaseProduct (string sku) {
			Debug.Log ("billing: purchase " + sku);
			bool paid = pays;
			Host.After (1, () => {
				Debug.Log ("billing: " + sku + (paid ? " paid" : " unpaid"));
				purchaseAnswered?.Invoke (sku, paid);
			});
		}
	}

	public static class FacebookAndroid {
		static bool session;

		public static bool isSessionValid () {
			return session;
		}

		public static void loginWithReadPermissions (string[] permissions) {
			session = true;
			Debug.Log ("facebook: logged in for " + string.Join (", ", permissions));
		}

		public static void showFacebookShareDialog (Dictionary<string, object> parameters) {
			foreach (KeyValuePair<string, object> field in parameters)
				Debug.Log ("facebook share " + field.Key + ": " + field.Value);
		}
	}

	public static class TwitterAndroid {
		public static void showLoginDialog (bool useExternalBrowser) {
			Debug.Log ("twitter: login dialog");
		}
	}

	public static class PlayGameServices {
		static bool signedIn;

		public static bool isSignedIn () {
			return signedIn;
		}

		public static void authenticate () {
			signedIn = true;
			Debug.Log ("play games: signed in");
		}

		public static void showLeaderboards () {
			Debug.Log ("play games: leaderboards shown");
		}
	}
}
