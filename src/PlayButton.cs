/*
 * On press, plays the button sound, shows the pressed texture and a loading spinner, then loads
 * the Mission scene; release restores the normal texture.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour {

	public GUITexture btnPlay_GUITexture;
	public Texture2D[] btnPlay_Textures;

	private Sound sound;
	// Use this for initialization
	void Start () {	
		// Found by type; the shared Sound object survives scene loads.
		sound=FindObjectOfType(typeof(Sound))as Sound;

	}
	
	// Update is called once per frame
	void Update () {	
	}
	void OnMouseDown(){
		sound.SendMessage("Play_FxSound");

		btnPlay_GUITexture.texture=btnPlay_Textures[1];
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		Application.LoadLevel("Mission");
	}
	void OnMouseUp(){
		btnPlay_GUITexture.texture=btnPlay_Textures[0];
	}

}
