/*
 * A single persistent audio manager: the first instance survives scene loads and later copies
 * destroy themselves. It adds one AudioSource for looping background music, only when Music is 0,
 * and one for the button effect. Buttons reach these methods by name through SendMessage, so
 * renaming them breaks those calls.
 */
using UnityEngine;

public class Sound : MonoBehaviour {


	static Sound instance;
	public AudioClip backGround_Music;
	public AudioClip button_Sound;

	AudioSource backGround;
	AudioSource button;

	public static Sound GetInstance()
	{
		return instance;
	}
	// Use this for initialization
	void Awake () 
	{
		if(instance!=null	&& instance!=this)
		{
			//destroy the object
			Destroy(this.gameObject);
			return;
		}
		else
		{
			instance=this;	
		}
		//Awake from begining
		DontDestroyOnLoad (this.gameObject);
	}
	void Start () {

		Set_BackGround();
		Set_Audio();
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void Set_BackGround()
	{
		// Each call made with music on adds another AudioSource component.
		if (PlayerPrefs.GetInt("Music") == 0) {
			backGround = gameObject.AddComponent <AudioSource> ();
				backGround.loop = true;
				backGround.clip = backGround_Music;
				backGround.volume = 1.0f;
				if (PlayerPrefs.GetInt("BackSound")==0)
					backGround.Play ();

		} 

	}
	void Play_BackGround()
	{
		backGround.Play();
	}

	void Stop_Background()
	{
		backGround.Stop ();
	}

	void Set_Audio ()
	{
		button = gameObject.AddComponent <AudioSource>();
		button.loop = false;
		button.clip = button_Sound;
		button.volume = 1.0f;
	}

	void Play_FxSound()
	{
		if(PlayerPrefs.GetInt("FX") == 0)
		{
			button.Play();
		}
	}

}
