/*
 * Walks the object in a loop through points, each an offset from its start position, facing each
 * target as it goes. Stop freezes it in place, and StartMove resumes toward the same point with
 * the walk animation.
 */
using UnityEngine;

public class iMove : MonoBehaviour {
	// Offsets from where the animal starts, walked in a loop.
	public Vector3[] points;
	public float speed = 1;
	Vector3 origin;
	int next;
	bool moving;

	void Start () {
		origin = transform.position;
		StartMove ();
	}

	void Update () {
		if (!moving)
			return;
		Vector3 target = origin + points [next];
		transform.LookAt (target);
		transform.position = Vector3.MoveTowards (transform.position, target, speed * Time.deltaTime);
		// Unity's MoveTowards returns the target exactly once it is within one step. With two
		// points, next alternates 1, 0, 1, and an empty points array throws on the index above.
		if (transform.position == target)
			next = (next + 1) % points.Length;
	}

	public void StartMove () {
		moving = true;
		GetComponent<Animation> ().Play ("walk");
	}

	public void Stop () {
		moving = false;
	}
}
