/*
 * Spawns amount debris copies near this object, sizes each randomly, pushes it outward with an
 * impulse, and removes the debris after five seconds and itself after lifetime seconds.
 */
using UnityEngine;
using System.Collections;

public class Explode : MonoBehaviour {

	public GameObject BlastPiece;
	public int amount;
	public float scale;
	public float force;
	
	public float lifetime = 3.0f;
	
	ArrayList pieces = new ArrayList ();
	
	void Start () {
		if(BlastPiece){
			for(int i=0; i < amount; i++){
				float Scale = Random.Range(scale/3, scale);
				// Integer Random.Range excludes its maximum, so each offset axis is a whole number
				// from -2 to 1.
				GameObject piece = Instantiate(BlastPiece, transform.position + new Vector3(Random.Range(-2,2), Random.Range(-2,2), Random.Range(-2,2)), Quaternion.identity ) as GameObject;
				piece.transform.localScale = new Vector3(Scale, Scale, Scale);
				pieces.Add(piece);
				Destroy(piece, 5);
			}
		}
		
		for (int i=0;i<pieces.Count;i++){
			if((pieces[i] as GameObject).rigidbody)
				(pieces[i] as GameObject).rigidbody.AddExplosionForce(force, transform.position, 10, 0, ForceMode.Impulse);
		}
		
		Destroy(gameObject, lifetime);
	}
}
