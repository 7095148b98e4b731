using UnityEngine;

/// <summary>
/// Holds a prefab reference only; nothing is spawned here.
/// </summary>
public class PlayerSpawner : MonoBehaviour {

	public GameObject prefab;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
}
