using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the example's scene from a fresh start, with its own PlayerPrefs file, through
/// the example's typed commands (GUI pixels at 1920 x 1080, top-left origin).
/// </summary>
public abstract class SceneTest {
	protected const string Play = "click 300 490", Tutorial = "click 300 700", Info = "click 300 920", Support = "click 1820 950";
	protected const string Next = "click 1790 995", Back = "click 130 995", Panel = "click 960 500";
	protected const string Resume = "click 1000 370", ToggleSound = "click 1000 475", Exit = "click 1000 585";
	protected const string ShootEvil = "click 1392 540", ShootGood = "click 960 216", PadLeft = "hold 20 984";
	protected readonly StringWriter output = new StringWriter();

	protected SceneTest() {
		Host.Reset();
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
		Host.Output = output;
		Host.Loader = ExampleScene.Build;
		Host.Loader();
		Run("wait 15");
	}

	protected static void Run(params string[] commands) {
		foreach (string sCommand in commands)
			Program.Run(sCommand);
	}

	/// <summary>Builds the scene again, as a phone or with a change made before its first frame.</summary>
	protected static void Reload(bool bPhone = false, Action change = null) {
		Application.platform = bPhone ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		Host.Loader = () => { ExampleScene.Build(); change?.Invoke(); };
		Application.LoadLevel(0);
		Run("wait 15");
	}

	protected static string Drawn { get { return string.Join("\n", GUI.calls); } }
	protected static T Find<T>(string sName) where T : Component { return GameObject.Find(sName).GetComponent<T>(); }
	protected static GUIManager Gui { get { return Find<GUIManager>("GUI"); } }
	protected static GameManager Gm { get { return Find<GameManager>("GameManager"); } }
	protected static Player Player { get { return Find<Player>("Player"); } }
}
