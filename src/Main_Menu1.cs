/*
 * Draws the main menu with IMGUI and slides its buttons in from the right edge one after another.
 * Update grows playAnim, then moreAnim, rateAnim and soundAnim, toward 350. OnGUI places each
 * button at originalWidth minus its value plus an offset, scaled from the 1024 by 768 design size.
 * The sound buttons flip the "FX" preference that the helicopter's fire sound checks.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Main_Menu1 : MonoBehaviour {
	Vector3 scale;

	public GUIStyle playStyle;
	public GUIStyle musicOnStyle;
	public GUIStyle musicOffStyle;
	public GUIStyle soundOnStyle;
	public GUIStyle soundOffStyle;
	public GUIStyle rateStyle;
	public GUIStyle moreStyle;
	public Texture2D logo;
	public Texture2D bgMusicSound;

	public static int missionNumber;
	
	public static int TOTALMISSIONS;
	
	public int setPref;

	float playAnim;
	float moreAnim;
	float rateAnim;
	float soundAnim;
	float musicAnim;

	float originalWidth = 1024.0f;
	float originalHeight = 768.0f;
		
	
	void Awake(){

	}
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		missionNumber = 1;
		
		PlayerPrefs.SetInt ("SelectMission", missionNumber);
		
		//Total no. of Missions
		TOTALMISSIONS = Main_Menu.TOTALMISSIONS = 8;
		// The first load sets all Mission keys and FX to 0; later loads keep the saved progress and
		// sound setting. FX 0 is the value for which helicopter fire sound plays.
		if (!PlayerPrefs.HasKey ("FX"))
			SetPreferences (0);
	}
	
	// Update is called once per frame
	void Update () {

		ButtonsAnimation();
	}

	void OnGUI() {
		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z = 1;
		var svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.DrawTexture (new Rect (40, 70, 430, 177), logo);
		GUI.DrawTexture (new Rect (originalWidth - soundAnim + 112 , 655, 240, 89), bgMusicSound);

		// Once playAnim reaches 350 the play button sits at x = 1024 - 350 + 40 = 714; at 0 it
		// starts at 1064, off the right edge.
		if (GUI.Button (new Rect (originalWidth - playAnim  + 40, 335, 323, 107), string.Empty, playStyle)) {
			// Shows the large loading spinner before the "Mission" scene load starts.
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
			Handheld.StartActivityIndicator();
			Application.LoadLevel("Mission");
				}
		if (GUI.Button (new Rect (originalWidth - moreAnim + 112 , 455, 240, 89), string.Empty, moreStyle)) {
			// more games. 	
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Games%20Studio&hl=en");
				}
				
		if (GUI.Button (new Rect (originalWidth - rateAnim + 112, 555, 240, 89), string.Empty, rateStyle)) {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.airborne.sniper.shooter&hl=en");
			// rate us. 		
				}

		// A "Music" value of 1 means stopped. This button starts the audio and stores 0; the one
		// below stops it and stores 1.
		if (PlayerPrefs.GetInt ("Music") == 1)
			if (GUI.Button (new Rect (originalWidth - soundAnim + 152 , 655, 86, 89), string.Empty, musicOffStyle)) {
						PlayerPrefs.SetInt ("Music", 0);
						audio.Play();
				}

		if (PlayerPrefs.GetInt ("Music") == 0)
						if (GUI.Button (new Rect (originalWidth - soundAnim + 152 , 655, 86, 89), string.Empty, musicOnStyle)) {
								audio.Stop();
								PlayerPrefs.SetInt ("Music", 1);
						}

		if (PlayerPrefs.GetInt ("FX") == 1)
						if (GUI.Button (new Rect (originalWidth - soundAnim + 242, 655, 86, 89), string.Empty, soundOffStyle)) {
								PlayerPrefs.SetInt ("FX", 0);
				}
		if (PlayerPrefs.GetInt ("FX") == 0)
						if (GUI.Button (new Rect (originalWidth - soundAnim + 242, 655, 86, 89), string.Empty, soundOnStyle)) {
								PlayerPrefs.SetInt ("FX", 1);
				}



		GUI.matrix = svMat;

	}

	void SetPreferences(int setPref) {
		for (int i = 1; i <=TOTALMISSIONS ; i++) {
			PlayerPrefs.SetInt("Mission" +i, setPref);
			PlayerPrefs.SetInt ("FX", setPref);
		}		
	}
	void ButtonsAnimation(){
		// Play slides at 800 units per second, about 0.44 s to reach 350. The clamp to exactly 350
		// lets the equality check below start the next button, and each later one moves at 1400,
		// about 0.25 s.
		if (playAnim < 350){
			playAnim += 800 * Time.deltaTime;
		}else{
			playAnim = 350;
		}
		if(playAnim == 350){
		if (moreAnim < 350)
		{
			moreAnim += 1400 * Time.deltaTime;
		}else{
			moreAnim = 350;
		}
		}
	if (moreAnim == 350) {
			if (rateAnim < 350)
				{
					rateAnim += 1400 * Time.deltaTime;
				}else{
					rateAnim = 350;
				}
				}
		if (rateAnim == 350) {
			if (soundAnim < 350)
				{
					soundAnim += 1400 * Time.deltaTime;
				}else{
					soundAnim = 350;
				}
				}

	}
}
