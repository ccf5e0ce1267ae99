using UnityEngine;

public class GunHanddle : MonoBehaviour {
	public Camera NormalCamera;
	public GameObject Bullet;
	public float NormalFOV = 60;
	public float ZoomFOV = 50;
	// Seconds between two bullets while fire is held.
	public float FireRate = 0.25f;
	bool zoomed;
	float nextFireTime;

	void Update () {
		// While scoped, the slider narrows the view further.
		if (zoomed)
			NormalCamera.fieldOfView = ZoomFOV - GameGUI.vSliderValue;
		else
			NormalCamera.fieldOfView = NormalFOV;
	}

	public void Zoom () {
		zoomed = !zoomed;
	}

	public void Shoot () {
		if (Time.timeSinceLevelLoad < nextFireTime)
			return;
		nextFireTime = Time.timeSinceLevelLoad + FireRate;
		Instantiate (Bullet, NormalCamera.transform.position, NormalCamera.transform.rotation);
	}
}
