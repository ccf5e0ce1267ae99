/*
 * Each frame, once show_leaderboard is set and Play Game Services reports sign-in, opens the
 * leaderboards and clears the flag so they open once.
 */
using UnityEngine;
using Prime31;

public class Gamecenter : MonoBehaviour {
	public static string text;
	public static bool show_leaderboard;

	void Update () {
		if (show_leaderboard && PlayGameServices.isSignedIn ()) {
			PlayGameServices.showLeaderboards ();
			show_leaderboard = false;
		}
	}
}
