/*
 * Tracks hit points; when damage first brings them to zero or below, it untags the hit object,
 * disables its HeliCopterMovement and makes this object fall under gravity, then touching Ground
 * destroys it half a second later with optional effects.
 */
using UnityEngine;
using System.Collections;

public class Health : MonoBehaviour {

	public int HP = 100;
	public GameObject destroyEffect;
	public GameObject blastEffect; 
	bool dead = false;

	public void ReduceHealth (int damage, Transform hitgameObject) {
		HP -= damage;

		// dead makes the death steps run once even if later hits keep lowering HP.
		if (HP <= 0 && !dead) {
		
			hitgameObject.gameObject.tag = "";
			hitgameObject.GetComponent <HeliCopterMovement>().enabled = false;
			Die ();
		}
	}

	void Die(){
		dead = true;
		gameObject.AddComponent<Rigidbody>();
		rigidbody.mass = 3;
		rigidbody.useGravity = true;
	}

	void OnCollisionEnter(Collision collision){

		if (collision.collider.tag == "Ground") {
	
			StartCoroutine (waitToDestory ());
		}

	}

	IEnumerator waitToDestory () {

		Debug.Log ("Ground Collision Occur !");
		yield return new WaitForSeconds (.5f);

		Destroy (this.rigidbody);

		if (destroyEffect) {
			Instantiate (destroyEffect, this.transform.position, this.transform.rotation);
			Instantiate (blastEffect, this.transform.position, this.transform.rotation);
		}

		Destroy(this.gameObject);
	
	}
}
