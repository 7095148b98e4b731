// Stand-in for the Unity engine (UnityEngine): time, saved settings, levels, sound, camera and the
// other small services the game's scripts call. Sounds, addresses and the activity indicator are
// printed instead of played or shown.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		public static float time, deltaTime, smoothDeltaTime, timeScale = 1, fixedDeltaTime = 0.02f;
	}

	/// <summary>
	/// Settings live only in memory, unlike Unity, which keeps PlayerPrefs between runs; Host.Reset
	/// empties them.
	/// </summary>
	public static class PlayerPrefs {
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt (string key) {
			int value;
			ints.TryGetValue(key, out value);
			return value;
		}

		public static bool HasKey (string key) {
			return ints.ContainsKey(key);
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}
	}

	public static class Application {
		public static int loadedLevel;

		// The level changes at the start of the next frame.
		public static void LoadLevel (string name) { Host.pending = name; }
		public static void LoadLevel (int index) { Host.pending = Host.scenes[index].Key; }
		public static void OpenURL (string url) { Console.WriteLine("open " + url); }
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld {
		/// <summary>
		/// Does nothing here; in Unity it sets the style the Android activity indicator uses.
		/// </summary>
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator () { Console.WriteLine("activity indicator"); }
	}

	public static class Debug {
		public static void Log (object message) { Console.Error.WriteLine(message); }
	}

	public class HideInInspector : Attribute { }

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1;

		public void Play () { if (clip) Console.WriteLine("play " + clip.name); }
		public void Stop () { if (clip) Console.WriteLine("stop " + clip.name); }
		public void PlayOneShot (AudioClip clip) { if (clip) Console.WriteLine("play " + clip.name); }
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;

		public static Camera main { get { var g = GameObject.FindGameObjectWithTag("MainCamera"); return g ? g.GetComponent<Camera>() : null; } }

		public Vector3 WorldToScreenPoint (Vector3 position) {
			var p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float f = Screen.height / 2f / (float)Math.Tan(fieldOfView * Math.PI / 360);
			return new Vector3(Screen.width / 2f + p.x / p.z * f, Screen.height / 2f + p.y / p.z * f, p.z);
		}
	}
}
