/*
 * Makes a stag run toward target_position after 10 seconds or once Stagmanager.run is raised, then
 * destroys it and sets Stagmanager.create_stag so a replacement is spawned.
 */
using UnityEngine;

public class StagRun : MonoBehaviour {

	public Transform target_position;
	bool destroy;
	[HideInInspector]
	public int path;
	bool run;
	void Awake()
	{
		path = Random.Range(1,3);
	}
	void Start () {
		this.destroy = false;
		this.run = false;
		Invoke("startrunning",10);
		// Clears the shared run flag so this stag does not start running on its first frames.
		Stagmanager.run = false;
	}

	void destroystag()
	{
		
		Stagmanager.create_stag = true;
		Destroy(this.gameObject);
	}
	void startrunning()
	{
		this.run = true;
	}
	// Update is called once per frame
	void Update () {
		// A disabled collider schedules removal after 2 seconds instead of running.
		if(GetComponent<Collider>().enabled == false)
		{
			Invoke ("destroystag",2);
		}
		else if(this.run == true)
		{
			this.GetComponent<iMove>().Stop();
			transform.LookAt(target_position.position);
			GetComponent<Animation>().Play("run",PlayMode.StopAll);
			transform.position = Vector3.MoveTowards(transform.position, target_position.position, 5*Time.deltaTime);
			if(this.destroy == false)
				Invoke ("destroystag",10);

		}
		if(Stagmanager.run == true)
		{
			
			this.run = true;
		}
	}
}
