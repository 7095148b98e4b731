using UnityEngine;

/// <summary>
/// Fires one bullet whenever the helicopter raises LeftfireOccur, then clears the flag.
/// </summary>
public class LeftEnemyFire : MonoBehaviour {
	
	public HeliCopterMovement heliCopterScript;

	public GameObject BulletPrefab ;	
	public GameObject BulletSpawnPoint ;
	public GameObject Head;

	public int launchForce = 50;
	
	RaycastHit hit;
	
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (heliCopterScript.LeftfireOccur) {
			Fire ();	// call your fire function
			Debug.Log("Left");						
			heliCopterScript.LeftfireOccur = false;
				}
		
	}
	
	void Fire()
	{

		Vector3 position;
		Quaternion rotation; 
		
		// Without a spawn point, the bullet starts at this object's own position and rotation.
		if(BulletSpawnPoint)
		{
			rotation = BulletSpawnPoint.transform.rotation;
			position = BulletSpawnPoint.transform.position;
		}
		else
		{
			position = transform.position;
			rotation = transform.rotation;
		}
		
		
		// create the bullet object through the Instantiate function
		GameObject bullet = (GameObject)Instantiate(BulletPrefab,  position , rotation);
		// add velocity to the bullet
		bullet.transform.rigidbody.AddForce(bullet.transform.forward * launchForce, ForceMode.Impulse);
	}
}
