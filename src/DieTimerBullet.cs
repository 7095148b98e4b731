/*
 * Destroys its object dieTime seconds after it starts.
 */
using UnityEngine;

public class DieTimerBullet : MonoBehaviour {
						private float t;
						public float dieTime = 10.0f;

						void Start(){
							Invoke("Kill", dieTime);
						}
						
						void Kill(){
								Destroy(gameObject);
						}
}
