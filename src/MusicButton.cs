/*
 * Toggles background music: Update keeps the button texture in step with PlayerPrefs Music (0
 * means on, texture 0), and a click flips the setting and calls the Sound object's methods by
 * name.
 */
using UnityEngine;

public class MusicButton : MonoBehaviour {

	public GUITexture btnMusic_GUITexture;
	public Texture2D[] btnMusic_Textures;

	bool musicOn;

	private Sound sound;
	// Use this for initialization
	void Start () {	
		sound=FindObjectOfType(typeof(Sound))as Sound;
		
	}
	
	// Update is called once per frame
	void Update () {
			if(PlayerPrefs.GetInt("Music")==0)
		{
			musicOn=true;
			btnMusic_GUITexture.texture=btnMusic_Textures[0];
		}
		else
		{
			musicOn=false;
			btnMusic_GUITexture.texture=btnMusic_Textures[1];
		}
		
	}

	void OnMouseDown(){
		Debug.Log("Called");

		if(musicOn==true)
		{	
			PlayerPrefs.SetInt("Music",1);
			sound.SendMessage("Play_FxSound");
			sound.SendMessage("Stop_Background");
		}
		else
		{
			// With Music now 0, Set_BackGround creates and starts a fresh music source.
			PlayerPrefs.SetInt("Music",0);
			sound.SendMessage("Set_BackGround");
		}
	}
}
