/*
 * Toggles sound effects through PlayerPrefs FX (0 means on) and keeps the button texture in step
 * with it every frame.
 */
using UnityEngine;

public class SoundButton : MonoBehaviour {

	public GUITexture btnSound_GUITexture;
	public Texture2D[] btnSound_Textures;
	
	bool soundOn;
	
	private Sound sound;
	// Use this for initialization
	void Start () {	
		sound=FindObjectOfType(typeof(Sound))as Sound;
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt("FX")==0)
		{
			soundOn=true;
			btnSound_GUITexture.texture=btnSound_Textures[0];
		}
		else
		{
			soundOn=false;
			btnSound_GUITexture.texture=btnSound_Textures[1];
		}
		
	}
	
	void OnMouseDown(){
		if(soundOn==true)
		{	
			PlayerPrefs.SetInt("FX",1);
		}
		else
		{
			// The pref is set first because Play_FxSound plays only when FX is 0, so this click
			// plays a sound that confirms effects are back on.
			PlayerPrefs.SetInt("FX",0);
			sound.SendMessage("Play_FxSound");
		}
	}
}
