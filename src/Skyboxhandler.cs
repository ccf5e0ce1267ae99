/*
 * Dims this light to simulate nightfall. Starting ten seconds after Start, reduce_light lowers
 * intensity by 0.2 every 30 seconds. Update sets the evening skybox once intensity drops below 1,
 * and the night skybox at zero or below, which also stops the dimming.
 */
using UnityEngine;

public class Skyboxhandler : MonoBehaviour {
	public Material evening,night;
	bool is_evening,is_night;
	// Use this for initialization
	void Start () {
		is_night = false;
		is_evening = false;
		InvokeRepeating ("reduce_light", 10.0f, 30.0f);
	}
	
	// Update is called once per frame
	void Update () {
		if (GetComponent<Light> ().intensity <= 0.0f) {
			CancelInvoke("reduce_light");
			if (!is_night) {
				RenderSettings.skybox = night;
				is_night = true;
			}
		} else if (GetComponent<Light> ().intensity < 1.0f && !is_evening) {
			RenderSettings.skybox = evening;
			is_evening = true;
		}
	}

	void reduce_light(){
		GetComponent<Light> ().intensity -= 0.2f;
	}
}
