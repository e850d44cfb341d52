// A stand-in for the Unity engine: input as the host program sets it each frame, the touch keyboard and the GUI calls.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode {
		Backspace = 8, Return = 13, Escape = 27,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		CapsLock = 301, RightShift = 303, LeftShift = 304
	}

	public struct Touch { public Vector2 position; }

	/// <summary>The host sets these before a frame; the frame clears what is pressed only in that frame.</summary>
	public static class Input {
		/// <summary>Pixels, bottom-left origin.</summary>
		public static Vector3 mousePosition;
		public static bool mouseButtonDown, mouseButtonHeld;
		public static readonly List<Touch> touchList = new List<Touch>();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysHeld = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKey(KeyCode key) { return keysDown.Contains(key) || keysHeld.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseButtonDown; }
		public static bool GetMouseButton(int button) { return button == 0 && (mouseButtonDown || mouseButtonHeld); }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch[] touches { get { return touchList.ToArray(); } }
	}

	/// <summary>The host edits the open keyboard's text and sets done or wasCanceled.</summary>
	public class TouchScreenKeyboard {
		public static TouchScreenKeyboard current;
		public string text;
		public bool done, wasCanceled;
		public bool active { get { return !done && !wasCanceled; } }
		public static TouchScreenKeyboard Open(string text) { return current = new TouchScreenKeyboard { text = text }; }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleCenter, MiddleRight }
	public class GUIStyle { public Font font; public int fontSize; public TextAnchor alignment; }
	public class GUIContent { }

	/// <summary>Records what is drawn this frame. A button is hit by this frame's click inside it; the first hit takes the click.</summary>
	public static class GUI {
		public static readonly List<string> calls = new List<string>();
		internal static bool clickUsed;

		public static void DrawTexture(Rect position, Texture2D image) { calls.Add("texture " + image.name + " " + position); }
		public static void Label(Rect position, string text, GUIStyle style) { calls.Add("label \"" + text + "\" " + position); }

		public static bool Button(Rect position, string text, GUIStyle style = null) {
			calls.Add("button \"" + text + "\" " + position);
			if (!Input.mouseButtonDown || clickUsed || !position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y))) return false;
			return clickUsed = true;
		}
	}
}
