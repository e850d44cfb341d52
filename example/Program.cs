using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. It builds the scene, then reads one command a line from
/// standard input (GUI pixels, top-left origin), feeds the person's input and runs the frames.
/// </summary>
public static class Program {

	public static void Main(string[] args) {
		if (args.Contains("--phone"))
			Application.platform = RuntimePlatform.Android;
		Host.Loader = ExampleScene.Build;
		Host.Loader();
		string sLine;
		while (!Host.quitRequested && (sLine = Console.ReadLine()) != null)
			Run(sLine);
	}

	/// <summary>click X Y, hold X Y N, touch X Y N, key NAME [shift], type TEXT, wait N, screen.</summary>
	public static void Run(string sLine) {
		string[] words = sLine.Split(' ');
		switch (words[0]) {
			case "click": Mouse(Point(words), 1); break;
			case "hold": Mouse(Point(words), int.Parse(words[3])); break;
			case "touch":
				Input.touchList.Add(new Touch { position = Point(words) });
				Frames(int.Parse(words[3]));
				Input.touchList.Clear();
				break;
			case "key": Key(Enum.Parse<KeyCode>(words[1], true), words.Length > 2 && words[2] == "shift"); break;
			case "type": Type(sLine.Substring(5)); break;
			case "wait": Frames(int.Parse(words[1])); break;
			case "screen": PrintScreen(); break;
			default: Host.Print("unknown command: " + sLine); break;
		}
	}

	private static Vector3 Point(string[] words) {
		return new Vector3(float.Parse(words[1]), UnityEngine.Screen.height - float.Parse(words[2]), 0);
	}

	private static void Frames(int iCount) {
		for (int i = 0; i < iCount && !Host.quitRequested; i++)
			Host.Frame();
	}

	/// <summary>The button goes down in the first frame and is held through the last.</summary>
	private static void Mouse(Vector3 vPosition, int iFrames) {
		Input.mousePosition = vPosition;
		Input.mouseButtonDown = Input.mouseButtonHeld = true;
		Frames(iFrames);
		Input.mouseButtonHeld = false;
	}

	/// <summary>On a phone with the touch keyboard open, Return confirms it and Escape cancels it.</summary>
	private static void Key(KeyCode key, bool bShift) {
		TouchScreenKeyboard keyboard = TouchScreenKeyboard.current;
		if (Application.platform == RuntimePlatform.Android && keyboard != null && keyboard.active && (key == KeyCode.Return || key == KeyCode.Escape)) {
			keyboard.done = key == KeyCode.Return;
			keyboard.wasCanceled = key == KeyCode.Escape;
		} else {
			Input.keysDown.Add(key);
			if (bShift)
				Input.keysHeld.Add(KeyCode.LeftShift);
			// Caps Lock stays on until it is pressed again.
			if (key == KeyCode.CapsLock && !Input.keysHeld.Remove(key))
				Input.keysHeld.Add(key);
		}
		Frames(1);
		Input.keysHeld.Remove(KeyCode.LeftShift);
	}

	/// <summary>On a phone the text goes into the open touch keyboard; elsewhere each character is a key press, capitals with Shift.</summary>
	private static void Type(string sText) {
		TouchScreenKeyboard keyboard = TouchScreenKeyboard.current;
		if (Application.platform == RuntimePlatform.Android && keyboard != null && keyboard.active) {
			keyboard.text += sText;
			Frames(1);
			return;
		}
		foreach (char c in sText)
			Key((KeyCode)char.ToLower(c), char.IsUpper(c));
	}

	/// <summary>The last frame's GUI calls, then each enabled renderer and text mesh in the world.</summary>
	private static void PrintScreen() {
		foreach (string sCall in GUI.calls)
			Host.Print(sCall);
		foreach (GameObject go in Host.scene.Where(g => g.activeInHierarchy)) {
			Renderer r = go.GetComponent<Renderer>();
			if (r != null && r.enabled)
				Host.Print("renderer " + go.name + " at " + go.transform.position + (r is SpriteRenderer sr && sr.sprite != null ? " " + sr.sprite.name : ""));
			TextMesh t = go.GetComponent<TextMesh>();
			if (t != null)
				Host.Print("text " + go.name + " at " + go.transform.position + " \"" + t.text + "\" " + t.color);
		}
	}
}
