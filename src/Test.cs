/*
 * Signs the local user in to the platform's social service. While authenticated, Update reports a
 * score of 100 to a fixed leaderboard every frame. The result callback decides whether OnGUI shows
 * a button that opens the leaderboard UI.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Test : MonoBehaviour {

	bool show_board,show_button;
	void Start () {
		show_board = false;
		show_button = false;
		Social.localUser.Authenticate (ProcessAuthentication);
	}

	void ProcessAuthentication (bool success) {
		if (success) {
			Debug.Log ("Authenticated, checking achievements");
			show_board = true;
		}
		else
		{
			Debug.Log ("Failed to authenticate");
			show_board = false;
		}
		Debug.Log ("show_val "+show_board+" username "+Social.localUser.userName+" id "+Social.localUser.id);

	}

	void Process_score(IScore[] s){
		if (s.Length > 0) {
			Debug.Log ("score > 0");
		} else {
			Debug.Log ("score < 0");
		}
		Social.ShowLeaderboardUI ();
	}

	void Process_score(bool s){
		if (s) {
			show_button = true;
			Debug.Log ("score true");
		} else {
			show_button = false;
			Debug.Log ("score false");
		}
	}

	void Update () {
		if (show_board) {
			// The method group resolves to the bool overload, whose success flag sets show_button.
			Social.ReportScore (100, "Deer_11", Process_score);
		}
	}

	void OnGUI(){
		if (show_button) {
			if (GUI.Button (new Rect (Screen.width * 0.1f, Screen.height * 0.4f, Screen.width * 0.2f, Screen.height * 0.2f), "click")) {
				Social.ShowLeaderboardUI ();
			}
		}
	}
}
