/*
 * Draws the mission map scaled from a 1024x768 layout and lets the player pick a mission. Mission
 * 1 is always playable; missions 2 to 8 show a locked button, which does nothing, until
 * PlayerPrefs key MissionN holds a nonzero value. Picking a mission stores its number in
 * Main_Menu.missionNumber, and GamePlay then saves it, shows a loading indicator and loads the
 * matching scene. The back button returns to mainmenu.
 */
using UnityEngine;

public class MissionSelected : MonoBehaviour {

	//Screen Resize height and width
	private Vector3 scale;
	private float originalWidth = 1024.0f;
	private float originalHeight = 768.0f;
	//Screen Resize height and width

	public Texture2D mapTexture;
	public GUIStyle level01Texture;
	public GUIStyle level02Texture;
	public GUIStyle level03Texture;
	public GUIStyle level04Texture;
	public GUIStyle level05Texture;
	public GUIStyle level06Texture;
	public GUIStyle level07Texture;
	public GUIStyle level08Texture;
	public GUIStyle lockedTexture;

	public GUIStyle backButton;
	public GUIStyle playLevel;

	public AudioClip buttonSound;
	public AudioClip missionBackground;
	public bool isLableShown;
	private Sound sound;

	// Use this for initialization
	void Awake () {
	}
	void Start () {
		// Reset the shared selection so it starts at mission 1 on each visit to this screen.
		Main_Menu.missionNumber=1;
		// Found at runtime; the Sound object is kept across scene loads.
		sound=FindObjectOfType(typeof(Sound))as Sound;
	}
	
	void OnGUI () {
		// Example: a 2048x1536 screen gives a scale of 2 on both axes, so every layout rectangle
		// below doubles in size.
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight; // calculate vert scale
		scale.z = 1;

		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale); 
		GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), mapTexture);


		if(GUI.Button(new Rect(10,640,124,95),"",backButton))
		{
			if(PlayerPrefs.GetInt("FX")==0)
			{
				sound.SendMessage("Play_FxSound");
			}
			Application.LoadLevel("mainmenu");
		}
			LockedAndUnlockedMissions();

			// GUI.matrix is shared GUI state, so it is restored before other OnGUI code draws.
			GUI.matrix = svMat; // restore matrix


	}

	void GamePlay()
	{
		if(PlayerPrefs.GetInt("FX")==0)
		{
			sound.SendMessage("Play_FxSound");
		} 
		
		Loader();
		// SelectMission keeps the choice beyond this scene; scene names are GamePlay plus the
		// number, for example GamePlay3.
		PlayerPrefs.SetInt("SelectMission",Main_Menu.missionNumber);
		Application.LoadLevel("GamePlay"+Main_Menu.missionNumber);


	}
	/// <summary>
	/// Runs on every OnGUI call and reads each lock state from PlayerPrefs each time, so an unlock
	/// shows without reloading the screen.
	/// </summary>
	void LockedAndUnlockedMissions()
	{

		
		if(GUI.Button(new Rect(38,270,84,92),"",level01Texture))
		{
			if(PlayerPrefs.GetInt("FX")==0)
			{
				sound.SendMessage("Play_FxSound");
			}
			Main_Menu.missionNumber=1;
			GamePlay();
		}

		// A missing key reads as 0, so a mission stays locked until something stores a nonzero
		// value for it.
		if(PlayerPrefs.GetInt("Mission2")==0)
		{
			if(GUI.Button(new Rect(240,240,84,92),"",lockedTexture))
			{
				
			}
		}
		else
		{
		if(GUI.Button(new Rect(240,240,84,92),"",level02Texture))
		{
			if(PlayerPrefs.GetInt("FX")==0)
			{
				sound.SendMessage("Play_FxSound");
			}
			Main_Menu.missionNumber=2;
				GamePlay();

		}
		}
		if(PlayerPrefs.GetInt("Mission3")==0)
		{
			if(GUI.Button(new Rect(342,440,84,92),"",lockedTexture))
			{
				
			}
		}
		else
		{
			if(GUI.Button(new Rect(342,440,84,92),"",level03Texture))
			{
				if(PlayerPrefs.GetInt("FX")==0)
				{
					sound.SendMessage("Play_FxSound");
				}
				Main_Menu.missionNumber=3;
				GamePlay();
			}
		}
		if(PlayerPrefs.GetInt("Mission4")==0)
		{
			if(GUI.Button(new Rect(500,356,84,92),"",lockedTexture))
			{
				
			}
		}
		else
		{
			if(GUI.Button(new Rect(500,356,84,92),"",level04Texture))
			{
				if(PlayerPrefs.GetInt("FX")==0)
				{
					sound.SendMessage("Play_FxSound");
				}
				Main_Menu.missionNumber=4;
				GamePlay();

			}
		}
		if(PlayerPrefs.GetInt("Mission5")==0)
		{
			if(GUI.Button(new Rect(578,186,84,92),"",lockedTexture))
			{
				
			}
		}
		else
		{
			if(GUI.Button(new Rect(578,186,84,92),"",level05Texture))
			{
				if(PlayerPrefs.GetInt("FX")==0)
				{
					sound.SendMessage("Play_FxSound");
				} 	
				Main_Menu.missionNumber=5;
				GamePlay();

			}
		}
		if(PlayerPrefs.GetInt("Mission6")==0)
		{
			// originalWidth-256 is 768 in layout units; mission 7 below sits at 918.
			if(GUI.Button(new Rect((originalWidth-256),236,84,92),"",lockedTexture))
			{
				
			}
		}
		else
		{
			if(GUI.Button(new Rect((originalWidth-256),236,84,92),"",level06Texture))
			{
				if(PlayerPrefs.GetInt("FX")==0)
				{
					sound.SendMessage("Play_FxSound");
				}
				Main_Menu.missionNumber=6;
				GamePlay();
			}
		}
		if(PlayerPrefs.GetInt("Mission7")==0)
		{
			if(GUI.Button(new Rect((originalWidth-106),340,84,92),"",lockedTexture))
			{
				
			}
		}
		else
		{
			if(GUI.Button(new Rect((originalWidth-106),340,84,92),"",level07Texture))
			{
				if(PlayerPrefs.GetInt("FX")==0)
				{
					sound.SendMessage("Play_FxSound");
				}
				Main_Menu.missionNumber=7;
				GamePlay();
			}
		}
		if(PlayerPrefs.GetInt("Mission8")==0)
		{
			if(GUI.Button(new Rect((originalWidth-256),430,84,92),"",lockedTexture))
			{
				
			}
		}
		else
		{
			if(GUI.Button(new Rect((originalWidth-256),430,84,92),"",level08Texture))
			{
				if(PlayerPrefs.GetInt("FX")==0)
				{
					sound.SendMessage("Play_FxSound");
				}
				Main_Menu.missionNumber=8;
				GamePlay();
			}
		}

	}

	void Loader()
	{
		// Shows the large platform busy spinner while the next scene loads.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}
}
