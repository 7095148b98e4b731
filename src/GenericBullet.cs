/*
 * Places a decal at the hit stored in target, parented to the hit object, and destroys itself
 * dieTime seconds after waking.
 */
using UnityEngine;

public class GenericBullet : MonoBehaviour {

	public RaycastHit target;
	public GameObject bulletHoleDecal;
	public float decalDistance = 0.1f;
	
	float t;
	public int dieTime = 2;
	
	void Awake () {
			t = Time.time;
	}
	
	void Start () {
		
		// target must be assigned before Start, right after Instantiate; a default hit has no
		// transform, so no decal is made.
		if (target.transform && bulletHoleDecal) {
		
		GameObject bulletDecal = Instantiate (bulletHoleDecal, target.point + target.normal*decalDistance, Quaternion.LookRotation(target.normal)) as GameObject;
		
		// Parenting the decal object
			if (bulletDecal)
				bulletDecal.transform.parent = target.transform;

		}
	}
	
	void Update () {
	
		if (Time.time-t >= dieTime) {
			Destroy (gameObject);
		}
			
	}
}
