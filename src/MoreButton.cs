/*
 * On press, plays the button sound, swaps to the pressed texture (index 1) and opens an external
 * web page; release restores texture 0.
 */
using UnityEngine;

public class MoreButton : MonoBehaviour {

	public GUITexture btnMore_GUITexture;
	public Texture2D[] btnMore_Textures;


	private Sound sound;
	// Use this for initialization
	void Start () {	
		sound=FindObjectOfType(typeof(Sound))as Sound;
	}
	// Update is called once per frame
	void Update () {	
	}
	void OnMouseDown(){
		sound.SendMessage("Play_FxSound");
		btnMore_GUITexture.texture=btnMore_Textures[1];
		Application.OpenURL("https://play.google.com/store/apps/developer?id=BelriVan&hl=en");
	}
	void OnMouseUp(){
		btnMore_GUITexture.texture=btnMore_Textures[0];

		}
}
