/*
 * Revives an animal ten seconds after its box collider is switched off. Update schedules alive
 * once, and for objects named Rabbit or fox, alive restarts iMove and re-enables the collider.
 */
using UnityEngine;

public class Realive : MonoBehaviour {
	bool is_invoked;
	// Use this for initialization
	void Start () {
		is_invoked = false;
	}

	void alive(){
		if (gameObject.name == "Rabbit") {
			GetComponent<iMove> ().StartMove ();
			GetComponent<Collider> ().enabled = true;
			is_invoked = false;
		} else if (gameObject.name == "fox") {
			GetComponent<iMove> ().StartMove ();
			GetComponent<Collider> ().enabled = true;
			is_invoked = false;
		}
	}

	// Update is called once per frame
	void Update () {
		if (!GetComponent<BoxCollider>().enabled) {
			if (!is_invoked) {
				Invoke ("alive", 10.0f);
				is_invoked = true;
			}
		}
	}
}
