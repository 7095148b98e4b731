/*
 * Spins the object about Y at rotationspeed degrees per second; the first frame turns a full 360
 * degrees, then every frame turns rotationspeed times the frame time.
 */
using UnityEngine;

public class ObjectRotationScript : MonoBehaviour {
	float rotationleft =360;
	public float rotationspeed = 1000;

	void Update () {

		float rotation = rotationspeed*Time.deltaTime;
		if(rotationleft <360)
		{
			rotationleft-=rotation;
		}
		else{
			rotation=rotationleft;
			rotationleft=0;
		}
			
		transform.Rotate(0,rotation,0);

	}
}
