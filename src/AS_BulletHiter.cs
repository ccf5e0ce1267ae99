/*
 * Lets a collider be hit by a bullet: AS_Bullet's ray finds this component and calls OnHit, which
 * spawns HitEffect at the hit point.
 */
using UnityEngine;

public class AS_BulletHiter : MonoBehaviour {
	public GameObject RootObject;
	public GameObject HitEffect;
	public AudioClip HitSound;

	public void AddAudio (Vector3 point) {
		AudioSource.PlayClipAtPoint (HitSound, point);
	}

	public virtual void OnHit (RaycastHit hit, AS_Bullet bullet) {
		Instantiate (HitEffect, hit.point, HitEffect.transform.rotation);
	}
}
