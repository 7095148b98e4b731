/*
 * Reveals six menu objects one after another. Start hides them all, resets Time.timeScale, sets
 * "SelectMission" to 1 and sets TOTALMISSIONS to 8. Update starts the coroutine for the stage in
 * number, and each coroutine activates its object, waits, then advances number. The order is
 * strip, play, rate, more, music, sound button, about 2.6 seconds in total; at 6 no stage matches.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class Main_Menu : MonoBehaviour {

	public static int missionNumber;

	public static int TOTALMISSIONS;

	public int setPref;

	public GameObject strip;
	public GameObject play;
	public GameObject more;
	public GameObject rate;
	public GameObject music;
	public GameObject soundButton;

	float number;

	bool isClicked;

	void Awake(){
		isClicked = false;
			}
	// Use this for initialization
	void Start () {

		number = 0f;

		Time.timeScale = 1;
		missionNumber = 1;

		PlayerPrefs.SetInt ("SelectMission", missionNumber);

		//Total no. of Missions
		TOTALMISSIONS = 8;


		strip.SetActive (false);
		play.SetActive (false);
		more.SetActive (false);
		rate.SetActive (false);
		music.SetActive (false);
		soundButton.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		// A stage's coroutine is started again every frame until its wait ends, but the extra
		// copies only repeat the same activation and number.
		if (number == 0f) { StartCoroutine("wait0");}
		if (number == 1f) { StartCoroutine("wait1");}
		if (number == 2f) { StartCoroutine("wait2");}
		if (number == 3f) { StartCoroutine("wait3");}
		if (number == 4f) { StartCoroutine("wait4");}
		if (number == 5f) { StartCoroutine("wait5");}
}

	/// <summary>
	/// Each loop pass also rewrites "FX", so it ends equal to setPref.
	/// </summary>
	void SetPreferences(int setPref) {
		for (int i = 1; i <=TOTALMISSIONS ; i++) {
			PlayerPrefs.SetInt("Mission" +i, setPref);
			PlayerPrefs.SetInt ("FX", setPref);
		}		
	}

	IEnumerator wait0(){

		isClicked =true;
			strip.SetActive (true);
			yield return new WaitForSeconds (0.2f);
		number = 1f;
		isClicked = false;
	}
	IEnumerator wait1(){
		isClicked = true;	
			play.SetActive (true);
			yield return new WaitForSeconds (0.4f);
		number = 2f;
		isClicked = false;
	}
	IEnumerator wait2(){
		
				isClicked = true;
				rate.SetActive (true);
			yield return new WaitForSeconds (0.5f);
			number = 3f;
		isClicked = false;
	}

	IEnumerator wait3(){
		
		isClicked = true;
				more.SetActive (true);

			yield return new WaitForSeconds (0.3f);
			number = 4f;
		isClicked = false;
	}
	IEnumerator wait4(){

		music.SetActive (true);
			yield return new WaitForSeconds (0.2f);
			number = 5f;
	}

	IEnumerator wait5(){
		soundButton.SetActive (true);

		yield return new WaitForSeconds (1.0f);

		number = 6f;
	}
			
}
