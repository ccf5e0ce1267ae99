using UnityEngine;

public class Stagmanager : MonoBehaviour {

	public GameObject stag;
	public static bool run;
	public static bool create_stag;

	void Start () {
		run = false;
		create_stag = true;
		// A second stag joins after 60 seconds. Each stag is replaced 5 seconds after it leaves.
		Invoke ("newstag",60);

	}

	void newstag()
	{
		// Offset along z from the prefab's position.
		float loc = Random.Range (1.0f,70.0f);

		Instantiate (stag,new Vector3(stag.transform.position.x,stag.transform.position.y,stag.transform.position.z + loc),stag.transform.rotation);
	}
	// Update is called once per frame
	void Update () {
		if(create_stag == true)
		{
			Invoke("newstag",5);

			create_stag = false;
		}
	}

}
