/*
 * Hovers a rigidbody on its thrusters: each physics step pushes up at every thruster whose
 * downward ray hits within range, and drag stays zero until the body drops below parachuteHeight.
 */
using UnityEngine;

public class Bot : MonoBehaviour 
{
	
	public float parachuteHeight = 50.00f;

	public float thrusterStrength;
	public float thrusterDistance;
	public float additionalMass;

	public Transform [] thrusters; 
	
	float tempDrag;
	
	void Start()
	{
		tempDrag = rigidbody.drag;
		rigidbody.drag = 0;
	}

	void FixedUpdate () 
	{
		//thrusters
		foreach (Transform t in thrusters) 
		{
			RaycastHit	hit;
			if (Physics.Raycast (t.position, t.up * -1, out hit, thrusterDistance)) 
			{
				Vector3 appliedHoverForce;
				
				// Linear falloff: a hit at distance 1 with thrusterDistance 4 gives 0.75 of full
				// strength, and a hit at thrusterDistance gives none.
				float proportionalDistance = 1f - (hit.distance / thrusterDistance);
				
				appliedHoverForce = t.up * thrusterStrength * proportionalDistance;
				appliedHoverForce *= Time.deltaTime * (rigidbody.mass + additionalMass);
				
				rigidbody.AddForceAtPosition (appliedHoverForce, t.position);
			}
		}
		
		//parachute

		if(transform.position.y < parachuteHeight)
		{
			rigidbody.drag = tempDrag;
		}
	}
}
