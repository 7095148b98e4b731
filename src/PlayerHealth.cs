/*
 * A short-lived projectile that destroys itself 0.7 seconds after starting; touching the Player
 * spawns BulletPrefab there and takes 20 from GameController.health, and touching Ground spawns
 * BulletPrefab at the ground object's position before it vanishes.
 */
using UnityEngine;
using System.Collections;

public class PlayerHealth : MonoBehaviour {

	public GameObject BulletPrefab;
	// Use this for initialization
	void Start () {
		if (gameObject) {
			StartCoroutine("waitToDestroy");
				}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		
		if(col.gameObject.tag=="Player"){

			Instantiate(BulletPrefab,col.gameObject.transform.position,Quaternion.identity);

			Debug.Log("Score :");
			GameController.health-=20;
			Destroy (gameObject);
		}

		if(col.gameObject.tag=="Ground"){

			Instantiate(BulletPrefab,col.gameObject.transform.position,Quaternion.identity);

			Destroy (gameObject);

		}
	}
	
	private IEnumerator waitToDestroy() { 
		
		yield return new WaitForSeconds(0.70f);
		Destroy (gameObject);	
		
	} 
}
