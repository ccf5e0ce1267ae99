using UnityEngine;

public class Status : MonoBehaviour {
	public int hp = 100;

	public void ApplyDamage (int damage, Vector3 force, int suffix) {
		hp -= damage;
		if (hp <= 0) {
			// A disabled collider is what Realive and StagRun read as shot.
			GetComponent<Collider> ().enabled = false;
			GetComponent<iMove> ().Stop ();
			Hit_Body body = GetComponent<Hit_Body> ();
			body.startRunningAway = false;
			GetComponent<Animation> ().Play ("dead" + suffix);
			if (PlayerPrefs.GetInt ("Scene_no") == 0)
				body.WaitnIncrementScore ();
			else
				GameGUI.score_count ();
		}
	}
}
