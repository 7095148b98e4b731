/*
 * Runs the mission countdown and HUD. Once the game starts it records the enemy total, then counts
 * seconds down once per real second; at zero it sets game over and calls the interstitial ad once.
 * From 10 seconds down it ticks each second, and OnGUI draws the time and enemy count only while
 * play is active.
 */
using UnityEngine;
using System;
using System.Collections;

public class Timer_csharp : MonoBehaviour 
{ 
	private Vector3 scale;
	private float originalWidth=1024.0f;
	private float originalHeight=768.0f;
	
		public GUIStyle def;

		public string textTime; // this is the variable you will use for the timer
		public float seconds; //input your start time here
		
		private float miliseconds; 

		public Texture2D TimerStatus;
		public GUIStyle EnemiesStatus;

		int TotalEnemy;
		/// <summary>
		/// Makes sure the enemy total is read only once, on the first frame after startGame.
		/// </summary>
		bool checkOnce;
		bool adsShow;
		public AudioClip tiktikSound;

	bool ticTic;

	void Start(){

				adsShow=false;

	}

		void Update () 
		{
			if(!checkOnce && GameController.startGame==true)
			{
				checkOnce=true;
				TotalEnemy=EnemyCounter.Totalenemies;
				Debug.Log("Total Enemies :"+TotalEnemy);
			}
			if(seconds==0)
			{
				GameController.game_Over=true;
				if(!adsShow)
				{
					adsShow=true;
					GoogleMobileAdsDemoScript.ShowInterstitial();
				}
			}
			else
			{					
				if(miliseconds <= 0)
					{
					
						if(seconds <= 0)
						{
						
						}
						else if(seconds >= 0)
						{
							seconds -= 1;
						}
					
						// miliseconds counts hundredths of a second: at 60 fps it drops about 1.67
						// per frame, so seconds falls by one roughly every 60 frames.
						miliseconds = 100;
	
					}
				miliseconds -= Time.deltaTime * 100;
			}
			if(seconds<=10&&!ticTic)
			{
				ticTic=true;
				// ticTic blocks new ticks until the coroutine clears it one second later; with
				// effects off it is never cleared, so no further ticks start.
				StartCoroutine(TimeTicToc());
			}
				Debug.Log("Tik"+ticTic);
		} 
			
		void OnGUI () 
		{
		scale.x = Screen.width/originalWidth; // calculate hor scale
		scale.y = Screen.height/originalHeight; // calculate vert scale
		scale.z = 1;
		
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
						if(!GameController.game_pause&&!GameController.game_Over&&!GameController.level_Complete){
						GUI.DrawTexture(new Rect(8,200, 195, 120),TimerStatus);
						textTime = String.Format("{0}" ,seconds); //get it all to the textTime variable
						GUI.Label(new Rect (100,270,320,80),textTime, def);

						GUI.Label(new Rect (100,210,320,80),(TotalEnemy-EnemyCounter.enemies)+ "/" +TotalEnemy,EnemiesStatus);
		
		} 
					GUI.matrix = svMat; // restore matrix

	} 
	IEnumerator TimeTicToc()
	{
		if(PlayerPrefs.GetInt("FX")==0){
		audio.PlayOneShot(tiktikSound);
		yield return new WaitForSeconds(1.0f);
		ticTic=false;
		}
	}

} 
