/*
 * Flies a helicopter between three waypoints and fires at the player at each stop. Start picks the
 * first waypoint from 1 to 3, because Random.Range on integers excludes its upper bound. Update
 * steers toward the current waypoint. Within 1 unit it starts the matching wait coroutine, which
 * fires, faces the player and after five seconds moves on in the cycle 1, 2, 3, 1. Firing raises
 * LeftfireOccur and RightfireOccur, which LeftEnemyFire and similar scripts read and clear.
 */
using UnityEngine;
using System.Collections;

public class HeliCopterMovement : MonoBehaviour {

	GameObject PlayerTarget;


	public float rotationSpeed = 3f;

	public float nextFire = 0.01f;
	public float currentFire = 1.5f;


	public GameObject MuzzelPrefab;
	public Transform LMuzzelPos;
	public Transform RMuzzelPos;
	public Transform target1;
	public Transform target2;
	public Transform target3;

	public bool LeftfireOccur;
	public bool RightfireOccur;

	public AudioClip fireSound;

	public GameObject blood;

	float next = 0.01f;
	float current = 0.8f;

	public float moveSpeed = 1f;

	int number = 1;

	// Use this for initialization
	void Start () {
		LeftfireOccur = false;
		RightfireOccur = false;
		PlayerTarget = GameObject.FindGameObjectWithTag("Player");
		number = Random.Range (1,4);

	}
	
	// Update is called once per frame
	void Update () {
		if (number == 1) {

						float distindex1 = (target1.position - transform.position).magnitude;
						if (distindex1 > 1) {
								Vector3 relativePos = target1.position - transform.position;
								// Turns part of the way toward the waypoint each frame and moves
								// along the current facing, so the path curves in rather than
								// snapping.
								transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (relativePos), rotationSpeed * Time.smoothDeltaTime);
								transform.position += transform.forward * moveSpeed * Time.deltaTime;
						}
			
						if (distindex1 < 1) {
								// Started again on every frame spent within 1 unit, so several
								// copies can run at once; the nextFire check in EnemiesBehaviour
								// still limits how often shots happen.
								StartCoroutine ("wait1");
						}
				} else if (number == 2) {
			
						float distindex2 = (target2.position - transform.position).magnitude;
						if (distindex2 > 1) {
								Vector3 relativePos = target2.position - transform.position;
								transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (relativePos), rotationSpeed * Time.smoothDeltaTime);
								transform.position += transform.forward * moveSpeed * Time.deltaTime;
						}
			
						if (distindex2 < 1) {
								StartCoroutine ("wait2");
						}
				} else if (number == 3) {
			
						float distindex3 = (target3.position - transform.position).magnitude;
			
						if (distindex3 > 1) {
								Vector3 relativePos = target3.position - transform.position;
								transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (relativePos), rotationSpeed * Time.smoothDeltaTime);
								transform.position += transform.forward * moveSpeed * Time.deltaTime;
						}
			
						if (distindex3 < 1) {
								StartCoroutine ("wait3");
						}
				}
		}


	
	void EnemiesBehaviour()
	{

	
		// With currentFire at 1.5, a volley at time 10 sets nextFire to 11.5, so no shot fires
		// until after 11.5 seconds.
		if(Time.time > nextFire)
		{	
			nextFire = Time.time + currentFire;
			
			Instantiate(MuzzelPrefab, LMuzzelPos.position, Quaternion.identity);
			Instantiate(MuzzelPrefab, RMuzzelPos.position, Quaternion.identity);

			if(PlayerPrefs.GetInt("FX")==0)
				audio.PlayOneShot (fireSound);

			LeftfireOccur = true;
				RightfireOccur = true;
		}

		Vector3 relativePos = PlayerTarget.transform.position - transform.position;
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relativePos), 2f* Time.smoothDeltaTime);
	}

	IEnumerator wait1(){
				EnemiesBehaviour ();
				yield return new WaitForSeconds (5.0f);
				number = 2;
		}
	IEnumerator wait2(){
		EnemiesBehaviour ();
		yield return new WaitForSeconds (5.0f);
		number = 3;
	}

	IEnumerator wait3(){
		EnemiesBehaviour ();
		yield return new WaitForSeconds (5.0f);
		number = 1;
	}
}
