using UnityEngine;

public class Explosive : MonoBehaviour {

	/// <summary>
	/// TimeBased and DetonatorBased add no handling of their own; every mode still detonates after
	/// lifeTime.
	/// </summary>
	public Detonation detonation;
	public enum Detonation {
		TimeBased,
		CollisionBased,
		DetonatorBased
	}
	public GameObject Effect;
	[HideInInspector]
	public int force;
	[HideInInspector]
	public int damage;
	public float blastRadius;
	public float lifeTime = 3.0f;
	bool detonated;
	
	void Start () {
		// Destroy in Detonate stops this pending Invoke, so a collision or early detonation does
		// not explode twice.
		Invoke ("Detonate", lifeTime);
	}
	void Update () {
		
	}
	void OnCollisionEnter(Collision col){

		// Collision Based Explosive
		if (detonation == Detonation.CollisionBased) {
			Detonate ();
		}
	}

	public void Detonate () {
		// Contacts and the missile's early call in one frame all come before the deferred Destroy.
		if (detonated) return;
		detonated = true;

		//Get Nearby Colliders
		Collider[] cols = Physics.OverlapSphere (transform.position, blastRadius);
		// The explosive's own collider falls inside the sphere too, so it can receive its own
		// damage and force.
		foreach (Collider col in cols) {

			// Damage if has health
			if (col.GetComponent <Health>())
				col.GetComponent <Health>().ReduceHealth(damage, col.gameObject.transform);

			// Add Explosion Force
			if(col.rigidbody)
			col.rigidbody.AddExplosionForce(force, transform.position, blastRadius, 1.0f, ForceMode.Impulse);
		}

		//Initiate Effect
		if (Effect)
				Instantiate (Effect, transform.position, Quaternion.identity);

		//Destroy Object
		Destroy (gameObject);
	}
}
