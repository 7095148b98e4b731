// Stand-in for the Unity engine (UnityEngine): immediate GUI, GUI textures and texts, screen and
// input. Nothing is rendered: what a frame draws is listed in Host.Drawn.
using System.Globalization;

namespace UnityEngine {

	public static class Screen {
		public static int width = 1024, height = 768;
	}

	public enum KeyCode { Escape }

	public static class Input {
		// Pixels, origin bottom-left.
		public static Vector3 mousePosition;
		internal static bool click;
		internal static KeyCode? keyUp;

		public static bool GetMouseButtonDown (int button) { return click && button == 0; }
		public static bool GetKeyUp (KeyCode key) { return keyUp == key; }
	}

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class GUIStyle {
		public string name;
	}

	public static class GUI {
		public static Matrix4x4 matrix;
		internal static bool used;

		// True for this frame's click inside it; the first button hit uses the click up.
		public static bool Button (Rect position, string text, GUIStyle style) {
			var r = Draw("button " + style.name, position);
			if (!Input.click || used || !r.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0))) return false;
			return used = true;
		}

		public static void DrawTexture (Rect position, Texture image) {
			Draw("texture " + image.name, position);
		}

		public static void Label (Rect position, string text, GUIStyle style) {
			Draw("label " + text + " " + style.name, position);
		}

		static Rect Draw (string what, Rect position) {
			var r = matrix.Apply(position);
			Host.Drawn.Add(what + " at " + r);
			return r;
		}
	}

	// Placed at its transform's x and y as parts of the screen, plus pixelInset.
	public class GUITexture : Behaviour {
		public Texture texture;
		public Color color = new Color(.5f, .5f, .5f, .5f);
		public Rect pixelInset;

		internal Rect area {
			get { var p = transform.position; return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height); }
		}

		public bool HitTest (Vector3 screenPosition) {
			return area.Contains(screenPosition);
		}

		internal string Drawn () {
			var a = area;
			return string.Format(CultureInfo.InvariantCulture, "guitexture {0} at {1} alpha {2:0.##}", texture.name,
				new Rect(a.x, Screen.height - a.y - a.height, a.width, a.height), color.a);
		}
	}

	public class GUIText : Behaviour {
		public string text;
		public int fontSize;
	}
}
