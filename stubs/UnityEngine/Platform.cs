// A stand-in for the Unity engine: time, the screen, the application, the cursor and PlayerPrefs; device output is printed.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	public static class Time {
		public const float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f, deltaTime, time, realtimeSinceStartup;
	}

	public static class Screen {
		public static int width = 1920, height = 1080;
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application {
		public static RuntimePlatform platform;
		public static int loadedLevel;

		/// <summary>The scene is destroyed and built again by Host.Loader at the end of the frame.</summary>
		public static void LoadLevel(int index) {
			Host.Print("load level " + index);
			loadedLevel = Host.levelToLoad = index;
		}
		public static void Quit() {
			Host.Print("quit");
			Host.quitRequested = true;
		}
		public static void OpenURL(string url) { Host.Print("open URL " + url); }
	}

	public enum CursorMode { Auto }
	public static class Cursor {
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { Host.Print("cursor " + texture.name); }
	}

	/// <summary>Kept in a plain JSON file, written at each change, so that they survive a restart.</summary>
	public static class PlayerPrefs {
		private static string sPath = "PlayerPrefs.json";
		private static Dictionary<string, string> values;

		public static string path {
			get { return sPath; }
			set { sPath = value; values = null; }
		}

		private static Dictionary<string, string> Values {
			get { return values ??= File.Exists(sPath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(sPath)) : new Dictionary<string, string>(); }
		}

		public static void SetString(string key, string value) {
			Values[key] = value;
			File.WriteAllText(sPath, JsonSerializer.Serialize(values));
		}
		public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out string s) ? s : defaultValue; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out string s) ? int.Parse(s) : defaultValue; }
	}
}
