/*
 * Turns this object toward target each frame, snapping with LookAt and then slerping toward the
 * same direction.
 */
using UnityEngine;

public class MenuLookAtPlayer : MonoBehaviour {
	
	public Transform target;
	
	
	// Update is called once per frame
	void Update () {
		
		Vector3 relativePos = target.position - transform.position;
		
		transform.LookAt (target);
		
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relativePos), 3* Time.deltaTime);
	
	}
}
