/*
 * Fires one shell each time the helicopter script raises RightfireOccur, and clears the flag so
 * each request gives exactly one shot.
 */
using UnityEngine;


public class RightEnemyFire : MonoBehaviour {

	public HeliCopterMovement heliCopterScript;
	public GameObject BulletPrefab;
	public GameObject BulletSpawnPoint;
	public GameObject Head;
	
	private RaycastHit hit;
	public int launchForce = 50;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if(heliCopterScript.RightfireOccur==true)
		{
			Fire();
			Debug.Log("Right");
			heliCopterScript.RightfireOccur=false;
		}

	}


	void Fire() {
		Vector3 position;
		Quaternion rotation;
		
		// With no spawn point assigned, shells launch from this object's own position and
		// rotation.
		if(BulletSpawnPoint) {
			rotation = BulletSpawnPoint.transform.rotation;
			position = BulletSpawnPoint.transform.position;
		} else {
			position = transform.position;
			rotation = transform.rotation;
		}
		
		GameObject G_shell = (GameObject) Instantiate(BulletPrefab, position, rotation);
		// BulletPrefab needs a Rigidbody; the impulse along its forward axis gives a launch speed
		// of launchForce divided by the body's mass.
		G_shell.transform.rigidbody.AddForce(G_shell.transform.forward * launchForce,ForceMode.Impulse);
	}
}
