/*
 * Runs one level's flow and its on-screen menus. It keeps health and the flags game_Over,
 * game_pause and level_Complete in static fields that other scripts can read and write. Update
 * watches EnemyCounter.enemies and health to end the level. OnGUI draws the panel for whichever
 * flag is set, or the health bar while none is. Time.timeScale is 0 while a panel is up and 1
 * before each scene load, and Load_NextLevel advances the "SelectMission" preference and loads the
 * next scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;


public class GameController : MonoBehaviour {

	Vector3 scale;
	public GameObject[] weapons;
	int index;

	Camera cam;
	bool start;

	public static bool startGame;
	public static bool game_Over;
	public static bool game_pause;
	public static bool level_Complete;

	public Texture2D bgPause;
	public Texture2D bgTexture;
	public Texture2D bgGameOver;
	public Texture2D bgMissionComplete;
	public GUIStyle pauseButton;
	public GUIStyle restartButton;
	public GUIStyle resumeButton;
	public GUIStyle menuButton;
	public GUIStyle nextButton;
	public GUIStyle changeWeaponButton;
	public Texture2D bgHealth;
	public Texture2D health_Bar;

	/// <summary>
	/// Remaining player health, starting at 200; it is also the health bar's fill width in design
	/// units.
	/// </summary>
	public static float health;
	
	float originalWidth = 1024.0f;
	float originalHeight = 768.0f;
	
	float camFOV = 60.0f;
	
	/// <summary>
	/// Every static field is reset here because static values survive scene loads, so a restart
	/// would otherwise open already paused, over or frozen.
	/// </summary>
	void Start () {

		GoogleMobileAdsDemoScript.RequestInterstitial();

		Destroy (GameObject.FindGameObjectWithTag ("sound"));
		adsShow = false;
		index = 0;
		cam = Camera.main;
		camFOV = cam.fieldOfView;
		start = true;
		startGame = true;
		game_Over = false;
		game_pause = false;
		level_Complete = false;
		health = 200.0f;
		Time.timeScale = 1f;
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		 }

	 /// <summary>
	 /// Checks once per frame until an ad is ready; yield return null resumes even while
	 /// Time.timeScale is 0, so this runs during the pause freeze.
	 /// </summary>
	 System.Collections.IEnumerator ShowAdWhenReady() 
	{
		while (!Advertisement.isReady ())
			yield return null;
		
		Advertisement.Show ();
		}

	/// <summary>
	/// Set once the game-over interstitial is shown, because Update sees health at or below zero on
	/// every later frame as well.
	/// </summary>
	private bool adsShow;
	// Update is called once per frame
	void Update () {
		if (start) {
						if (EnemyCounter.enemies == 0) {
								Debug.Log ("Game_Complete");
								StartCoroutine ("Game_Complete");
								start = false;
						}
			
						if (health <= 0) {
								game_Over = true;
				if(!adsShow)
				{	adsShow = true;
				GoogleMobileAdsDemoScript.ShowInterstitial ();}
			
						}
				}
		}
	
	void OnGUI() {
		// Every Rect below is in 1024 by 768 units. On a 2048 by 1536 screen the scale is 2 by 2,
		// so the pause button at (900, 75) lands at (1800, 150) pixels.
		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z = 1;
		var svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);


		if (!game_Over  && !level_Complete && !game_pause) {
				if (GUI.Button (new Rect (900, 75, 89, 100), string.Empty, pauseButton)) {
						Time.timeScale = 0;
						game_pause = true;
			StartCoroutine(ShowAdWhenReady());
				}
		}
		if (game_pause) {
			// The panel is centred: (1024 - 750) / 2 = 137 across and (768 - 427) / 2 = 170.5
			// down. The title strip centres the same way.
			GUI.DrawTexture (new Rect ((originalWidth - 750)/2, (originalHeight - 427)/2, 750, 427), bgTexture);
			GUI.DrawTexture (new Rect ((originalWidth - 476)/2, (originalHeight - 420)/2, 476, 73), bgPause);
						if (GUI.Button (new Rect (410, 250, 199, 68), string.Empty, resumeButton)) {
								Time.timeScale = 1;
								game_pause = false;	
						}
			
						if (GUI.Button (new Rect (410, 350, 199, 68), string.Empty, restartButton)) {
								Time.timeScale = 1;
				Application.LoadLevel(Application.loadedLevel);
						}
			
						if (GUI.Button (new Rect (410, 450, 199, 68), string.Empty, menuButton)) {
								Application.LoadLevel ("Mainmenu");
								Time.timeScale = 1;
						}
				}
		if (game_Over) {
			GUI.DrawTexture (new Rect ((originalWidth - 750)/2, (originalHeight - 427)/2, 750, 427), bgTexture);
			GUI.DrawTexture (new Rect ((originalWidth - 520 )/2, (originalHeight - 420)/2, 520, 73), bgGameOver);
			if (GUI.Button (new Rect (410, 300, 199, 68), string.Empty, restartButton)) {
				Application.LoadLevel (Application.loadedLevel);
								Time.timeScale = 1;
				 }
			
						if (GUI.Button (new Rect (410, 420, 199, 68), string.Empty, menuButton)) {
				Application.LoadLevel("mainmenu");
				Time.timeScale = 1;
				GoogleMobileAdsDemoScript.ShowInterstitial();
						}
						// Set again after the buttons on each GUI pass while game_Over holds, so
						// the game stays frozen for as long as this panel is drawn.
						Time.timeScale = 0;
				}
		if (level_Complete) {
			GUI.DrawTexture (new Rect ((originalWidth - 750)/2, (originalHeight - 427)/2, 750, 427), bgTexture);
			GUI.DrawTexture (new Rect ((originalWidth - 663 )/2, (originalHeight - 420)/2, 663, 73), bgMissionComplete);
						if (GUI.Button (new Rect (410, 355, 199, 68), string.Empty, restartButton)) {
								Time.timeScale = 1;
			Application.LoadLevel(Application.loadedLevel);
						}

			// Next shows only below the last mission, with TOTALMISSIONS set to 8 by the menu
			// scripts. On mission 3, Next is at y 260 and Menu at y 450; on mission 8, Menu alone
			// takes y 260.
			if (PlayerPrefs.GetInt ("SelectMission") < Main_Menu.TOTALMISSIONS)
			if (GUI.Button (new Rect (410, 260, 199, 68), string.Empty, nextButton)) {
					Time.timeScale = 1;
				Load_NextLevel();
			}
			if (PlayerPrefs.GetInt ("SelectMission") == Main_Menu.TOTALMISSIONS) {
								if (GUI.Button (new Rect (410, 260, 199, 68), string.Empty, menuButton)) {
										Application.LoadLevel ("mainmenu");
										Time.timeScale = 1;
					GoogleMobileAdsDemoScript.ShowInterstitial();
								}
						} else {
					if (GUI.Button (new Rect (410, 450, 199, 68), string.Empty, menuButton)) {
							Application.LoadLevel ("Mainmenu");
							Time.timeScale = 1;
					GoogleMobileAdsDemoScript.ShowInterstitial();
		}
			}
		}
		
		
		if (!game_pause && !level_Complete && !game_Over) {
			
			GUI.DrawTexture (new Rect (2, 77.5f, 205, 61), bgHealth);
			// The fill's width is health itself, so full health of 200 draws 200 units and 50
			// draws a quarter of that.
			GUI.DrawTexture (new Rect (8, 77.5f, health, 61), health_Bar);
				}
				// Restores the saved matrix so that GUI drawn by other scripts afterwards is not
				// scaled.
				GUI.matrix = svMat;
		}

	/// <summary>
	/// Shows only the weapon at pos and hides every other one; a pos outside the array hides all of
	/// them.
	/// </summary>
	void activation(int pos){
		for (int i = 0; i < weapons.Length; i++) {
			 if (i != pos) {
				weapons[i].SetActive(false);
			}else{
				weapons[i].SetActive(true);
			}
		}	
	}
	public int GetIndex(){
		return index;
	}

	 /// <summary>
	 /// Waits one second of scaled time, then shows the mission complete panel and freezes the
	 /// game. game_Over is cleared so that panel is drawn alone.
	 /// </summary>
	 IEnumerator Game_Complete(){
			yield return new WaitForSeconds (1.0f);
			game_Over = false;
			level_Complete = true;
		Time.timeScale = 0;

	}

	/// <summary>
	/// Adds one to "SelectMission", sets the next "Mission" key to 1 and loads "GamePlay" plus the
	/// new number. For example, 3 becomes 4, "Mission4" is set and "GamePlay4" loads. A value
	/// outside 1 to 8 does nothing.
	/// </summary>
	void Load_NextLevel(){
		switch(PlayerPrefs.GetInt("SelectMission")){
		case 1:
			PlayerPrefs.SetInt("SelectMission",PlayerPrefs.GetInt("SelectMission")+1);
			PlayerPrefs.SetInt("Mission2", 1);
			Debug.Log("Can Play :" + (PlayerPrefs.GetInt("Mission")+1));
			Application.LoadLevel("GamePlay"+PlayerPrefs.GetInt("SelectMission")); break;
			
		case 2:
			PlayerPrefs.SetInt("SelectMission",PlayerPrefs.GetInt("SelectMission")+1);
			PlayerPrefs.SetInt("Mission3", 1);
			Debug.Log("Can Play :" + (PlayerPrefs.GetInt("Mission")+1));
			Application.LoadLevel("GamePlay"+PlayerPrefs.GetInt("SelectMission")); break;
			
		case 3:
			 PlayerPrefs.SetInt("SelectMission",PlayerPrefs.GetInt("SelectMission")+1);
			PlayerPrefs.SetInt("Mission4", 1);
			Debug.Log("Can Play :" + (PlayerPrefs.GetInt("Mission")+1));
			Application.LoadLevel("GamePlay"+PlayerPrefs.GetInt("SelectMission")); break;
			
		case 4:
			PlayerPrefs.SetInt("SelectMission",PlayerPrefs.GetInt("SelectMission")+1);
			PlayerPrefs.SetInt("Mission5", 1);
			Debug.Log("Can Play :" + (PlayerPrefs.GetInt("Mission")+1));
			Application.LoadLevel("GamePlay"+PlayerPrefs.GetInt("SelectMission")); break;
			
		case 5:
			PlayerPrefs.SetInt("SelectMission",PlayerPrefs.GetInt("SelectMission")+1);
			PlayerPrefs.SetInt("Mission6", 1);
			Debug.Log("Can Play :" + (PlayerPrefs.GetInt("Mission")+1));
			Application.LoadLevel("GamePlay"+PlayerPrefs.GetInt("SelectMission")); break;
			
		case 6:
			PlayerPrefs.SetInt("SelectMission",PlayerPrefs.GetInt("SelectMission")+1);
			PlayerPrefs.SetInt("Mission7", 1);
			Debug.Log("Can Play :" + (PlayerPrefs.GetInt("Mission")+1));
			Application.LoadLevel("GamePlay"+PlayerPrefs.GetInt("SelectMission")); break;
			
		case 7:
			PlayerPrefs.SetInt("SelectMission",PlayerPrefs.GetInt("SelectMission")+1);
			PlayerPrefs.SetInt("Mission8", 1);
			Debug.Log("Can Play :" + (PlayerPrefs.GetInt("Mission")+1));
			Application.LoadLevel("GamePlay"+PlayerPrefs.GetInt("SelectMission")); break;
		
		case 8:
			PlayerPrefs.SetInt("SelectMission",PlayerPrefs.GetInt("SelectMission")+1);
			PlayerPrefs.SetInt("Mission8", 1);
			Debug.Log("Can Play :" + (PlayerPrefs.GetInt("Mission")+1));
			Application.LoadLevel("GamePlay8"); break;
		
		}
	}
	/// <summary>
	/// Does the same steps as the first case for any current mission, but it always sets
	/// "Mission2".
	/// </summary>
	void Unlock(){
		PlayerPrefs.SetInt("SelectMission",PlayerPrefs.GetInt("SelectMission")+1);
		PlayerPrefs.SetInt("Mission2", 1);
		Debug.Log("Can Play :" + (PlayerPrefs.GetInt("Mission")+1));
		Application.LoadLevel("GamePlay"+PlayerPrefs.GetInt("SelectMission"));
	}
}
