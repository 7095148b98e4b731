/*
 * Plays destroySound if effects are on (FX reads 0), then destroys its object after dieTime
 * seconds.
 */
using UnityEngine;

public class DieTimer : MonoBehaviour {
	private float t;
	public float dieTime = 10.0f;
	public AudioClip destroySound;
	void Start(){
		if(PlayerPrefs.GetInt("FX")==0)
		{
			audio.PlayOneShot(destroySound);
		}
		Invoke("Kill", dieTime);
	}
	
	void Kill(){
		Destroy(gameObject);
	}
}
