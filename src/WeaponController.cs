/*
 * Holds weapon objects and a current index; activation enables only the weapon at pos and disables
 * the rest.
 */
using UnityEngine;

public class WeaponController : MonoBehaviour {

	public GameObject [] weapons;

	int index;
	Camera cam;
	float camFOV = 60.0f;

	void Start () {
		index = 0;
		cam = Camera.main;
		camFOV = cam.fieldOfView;
	}
	
	void Update () {

	}

	void activation(int pos) {
		
		// Any pos outside the array disables every weapon.
		for(int i = 0; i < weapons.Length; i++) {
			if(i != pos){
				weapons[i].SetActive(false);
			}
			else{
				weapons[i].SetActive(true);
				}     		
			}
	}

	public int GetIndex () {
		return index;
	}

}
