using UnityEngine;

public class Spawner : MonoBehaviour {

	public GameObject prefab;
	public int maxAmount;
	public float maxInterval = 0;
	public float maxRadius;
	public int maxScale = 1;
	private float lastSpawnTime;
	private float tempInterval;
	public int count;

	void FixedUpdate () {

		if (prefab) {
		
			// Counts every object with the prefab's tag in the scene, not only ones this spawner
			// made.
			count = GameObject.FindGameObjectsWithTag(prefab.tag).Length;
			// get Amount of Target objects in Scene wih TargetTag
			
			if (count < maxAmount) {
				// check last spawned time to instantiate in rate
				if(Time.time > lastSpawnTime + tempInterval)
				RandomSpawn();
			}
		}
	}
	
	void RandomSpawn () {
		lastSpawnTime = Time.time;
		// Float Random.Range, so intervals lie from 1 to maxInterval; with the default 0 the range
		// is reversed.
		tempInterval = Random.Range(1, maxInterval);

		// Get a random Position
		Vector3 spawnPos = transform.position + new Vector3 (Random.Range(-maxRadius, maxRadius), 0, Random.Range(-maxRadius, maxRadius));

		// Instantiate Target at the Random Position (with initial rotation of prefab)
		GameObject target = Instantiate(prefab, spawnPos, prefab.transform.localRotation) as GameObject;

		if (maxScale > 1) {
			// Integer Random.Range excludes maxScale, so scale runs from 1 to maxScale minus 1.
			float randomScale = Random.Range(1, maxScale);
			target.transform.localScale = new Vector3(randomScale, randomScale, randomScale);
		}

		// Spawned targets move with the spawner.
		target.transform.parent = transform;

	}
}
