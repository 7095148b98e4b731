/*
 * Shows a menu whose two buttons swap to a focused texture under the mouse, fade their unfocused
 * textures from clear to half alpha, and on a left click load the Demo level or open a web page.
 */
using UnityEngine;

public class MenuGui : MonoBehaviour {

	public GUITexture ProWeapons;
	public GUITexture demoUnfocus;
	public GUITexture demoFocus;
	public GUITexture downloadUnfocus;
	public GUITexture downloadFocus;

	Color initialColor;

	float sWidth;
	public float fadeSpeed = 1.5f;
	bool fadeStarting = true;

	void Start () {
		// Insets are laid out for a 1280 pixel wide screen and scaled by this ratio, e.g. a 1920
		// wide screen gives 1.5 and a 249 pixel button.
		sWidth = Screen.width / 1280f;
		ResizingTextures ();

		demoFocus.enabled = false;
		downloadFocus.enabled = false;

		initialColor = demoUnfocus.color;
		initialColor.a = 0;

		demoUnfocus.color = initialColor;
		downloadUnfocus.color = initialColor;
	}

	void Update () {

		DemoClick ();
		DownloadClick ();

		if (fadeStarting)
						StartFade ();

	}

	void FadeIn () {
		// Lerp moves alpha by a fraction fadeSpeed*deltaTime of the remaining gap toward 0.5, so
		// it approaches but never reaches it; StartFade snaps it once it passes 0.49.
		initialColor.a = Mathf.Lerp (initialColor.a, .5f, fadeSpeed * Time.deltaTime);

		demoUnfocus.color = initialColor;
		downloadUnfocus.color = initialColor;
	}

	void StartFade () {
		FadeIn ();

		if (initialColor.a >= 0.49f) {
			initialColor.a = 0.5f;
			demoUnfocus.color = initialColor;
			downloadUnfocus.color = initialColor;

			fadeStarting = false;
	
		}
	}

	void ResizingTextures () {
		// Negative offsets of half the size centre each texture on its object's screen position.
		ProWeapons.pixelInset = new Rect(-sWidth*262.5f, -sWidth*43f, sWidth*525, sWidth*86);

		demoUnfocus.pixelInset = new Rect(-sWidth*83, -sWidth*83, sWidth*166, sWidth*166);
		demoFocus.pixelInset = new Rect(-sWidth*83, -sWidth*83, sWidth*166, sWidth*166);

		downloadUnfocus.pixelInset = new Rect(-sWidth*83, -sWidth*83, sWidth*166, sWidth*166);
		downloadFocus.pixelInset = new Rect(-sWidth*83, -sWidth*83, sWidth*166, sWidth*166);
	}

	void DemoClick () {
	
		if (demoUnfocus.HitTest(Input.mousePosition)) {
			demoFocus.enabled = true;
			demoUnfocus.enabled = false;

			if (Input.GetMouseButtonDown(0)) {
				Application.LoadLevel("Demo");	
			}
			
		} else {
			demoUnfocus.enabled = true;
			demoFocus.enabled = false;
		}
	
	}

	void DownloadClick () {
		
		if (downloadUnfocus.HitTest(Input.mousePosition)) {
			downloadFocus.enabled = true;
			downloadUnfocus.enabled = false;
			
			if (Input.GetMouseButtonDown(0)) {
				Application.OpenURL("https://store.example/publisher/weapons");	
			}
			
		} else {
			downloadUnfocus.enabled = true;
			downloadFocus.enabled = false;
		}
		
	}
}
