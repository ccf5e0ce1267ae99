using UnityEngine;

public class AS_Bullet : MonoBehaviour {
	public static bool stagAlerted;
	public float Range = 1000;

	void Start () {
		// The shot is heard: deer on map 1 flee and stags on map 2 run.
		stagAlerted = true;
		Stagmanager.run = true;
		RaycastHit hit;
		if (Physics.Raycast (transform.position, transform.forward, out hit, Range)) {
			AS_BulletHiter hiter = hit.collider.GetComponent<AS_BulletHiter> ();
			if (hiter)
				hiter.OnHit (hit, this);
		}
		Destroy (gameObject);
	}
}
