/*
 * Build creates the playing field's objects and wires their references by direct assignment. As
 * Host.Loader, it also runs again on an emptied scene when a level reloads. The managers share the
 * GameManager object, and GUIManager and the HUD share the GUI object. The other objects get world
 * positions through Make. The bullet and the flying score text are built like scene objects, then
 * taken out with Host.MakePrefab so that Instantiate can copy them.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// Places the scene's objects as the game's scene would, with blank placeholder art named after
/// the fields it fills. The camera shows x from -8.9 to 8.9 and y from -5 to 5.
/// </summary>
public static class ExampleScene {

	public static void Build() {
		GameObject goGameManager = new GameObject("GameManager");
		GameManager gm = goGameManager.AddComponent<GameManager>();
		gm.highscoreManager = goGameManager.AddComponent<HighscoreManager>();
		SoundManager sm = gm.soundManager = goGameManager.AddComponent<SoundManager>();
		sm.acEnabled = goGameManager.AddComponent<AudioSource>().clip = Clip("acEnabled");
		sm.goMusic = new GameObject("Music");
		sm.goMusic.AddComponent<AudioSource>().clip = Clip("music");
		A_MessageBoxManager mbm = goGameManager.AddComponent<A_MessageBoxManager>();
		mbm.mbDebugTest = mbm.mbCurrent = goGameManager.AddComponent<A_MessageBox>();
		mbm.mbDebugTest.tBox = Tex("tBox", 600, 300);

		GameObject goCamera = Make("Main Camera", 0, 0);
		goCamera.transform.position = new Vector3(0, 0, -10);
		goCamera.AddComponent<Camera>();
		sm.audioListener = goCamera.AddComponent<AudioListener>();

		GameObject goGUI = new GameObject("GUI");
		GUIManager gui = gm.guiManager = goGUI.AddComponent<GUIManager>();
		// Each public Texture2D field gets a texture named after it, and the first matching test
		// picks the size: mainBackground gets 1920 by 1080 before the main prefix could give it
		// 500 by 150.
		foreach (FieldInfo f in typeof(GUIManager).GetFields()) {
			string s = f.Name;
			if (f.FieldType == typeof(Texture2D))
				f.SetValue(gui, s.StartsWith("tutorial") || s == "mainBackground" ? Tex(s, 1920, 1080) : s.StartsWith("credits") ? Tex(s, 1200, 700)
					: s.StartsWith("main") ? Tex(s, 500, 150) : s.StartsWith("crosshair") ? Tex(s, 64, 64) : Tex(s, 150, 150));
		}
		gui.gs = new GUIStyle { font = new Font { name = "font", material = new Material() } };
		gui.gsSettingsButton = new GUIStyle();
		gui.hud = goGUI.AddComponent<MW_GUI>();
		gui.hud.messageBoxManager = mbm;

		GameObject goPlayer = Make("Player", 0, 0);
		Player player = goPlayer.AddComponent<Player>();
		player.gm = gm;
		goPlayer.AddComponent<Collider>();
		goPlayer.AddComponent<Renderer>();

		// Player.Update asks this pad whether a click landed on it, so the pad must exist before
		// play starts.
		MW_JoystickPad pad = player.joystickPad = new GameObject("JoystickPad").AddComponent<MW_JoystickPad>();
		pad.tPad = Tex("tPad", 256, 256);
		pad.gs = new GUIStyle();
		pad.gcPad = new GUIContent();
		pad.player = player;

		GameObject goRightPad = new GameObject("RightTouchPad");
		RightTouchPadAlignment rightPad = goRightPad.AddComponent<RightTouchPadAlignment>();
		rightPad.guiTexture = goRightPad.AddComponent<GUITexture>();
		rightPad.guiTexture.pixelInset = new Rect(0, 0, 200, 200);

		// The walls meet no other collider: the player's is the only one that they expect.
		Wall("Left Wall", 0, -8.4f, 0, 1, 8.6f);
		// The side walls are 1 wide at x ±8.4, so their inner faces sit at ±7.9; the top and
		// bottom walls span x -7.8 to 7.8, with inner faces at y ±4.1.
		Wall("Right Wall", 1, 8.4f, 0, 1, 8.6f);
		Wall("Top Wall", 2, 0, 4.6f, 15.6f, 1);
		Wall("Bottom Wall", 3, 0, -4.6f, 15.6f, 1);

		Npc("Evil NPC 1", 4, 0, NPC.sColliderNameEvil);
		Npc("Evil NPC 2", -4, 3, NPC.sColliderNameEvil);
		Npc("Good NPC", 0, 3, NPC.sColliderNameGood);

		GameObject goPowerup = Make("Powerup", -3, 0);
		Powerup powerup = goPowerup.AddComponent<Powerup>();
		powerup.player = player;
		powerup.gm = gm;
		goPowerup.AddComponent<Renderer>();

		GameObject goSpirit = Make("SpiritShower", 5, -3);
		SpiritShower spirit = goSpirit.AddComponent<SpiritShower>();
		spirit.bIsGood = true;
		spirit.light = goSpirit.AddComponent<Light>();
		goSpirit.AddComponent<Animator>();

		GameObject goBullet = Make("Bullet", 0, 0);
		player.bullet = goBullet.AddComponent<Bullet>();
		player.bullet.fSpeed = 10;
		player.bullet.audios = new[] { Clip("shot1"), Clip("shot2") };
		goBullet.AddComponent<Renderer>();
		// Against a default 1-unit box, Host's half-size test reports an overlap when the centres
		// are under 0.65 apart on every axis.
		goBullet.AddComponent<Collider>().size = new Vector3(0.3f, 0.3f, 0.3f);
		// MakePrefab comes after the setup, so Instantiate copies a finished bullet; player.bullet
		// keeps pointing at this original outside the scene.
		Host.MakePrefab(goBullet);

		GameObject goText = Make("FlyingScoreText", 0, 0);
		FlyingScoreText text = gm.flyingScoreText = goText.AddComponent<FlyingScoreText>();
		text.cRed = new Color(1, 0, 0);
		text.cGreen = new Color(0, 1, 0);
		text.fLifetime = 1;
		text.textMesh = goText.AddComponent<TextMesh>();
		text.textMeshShadow = Make("Shadow", 0.05f, -0.05f, goText.transform).AddComponent<TextMesh>();
		text.textMeshShadow.color = new Color(0, 0, 0);
		Host.MakePrefab(goText);
	}

	private static GameObject Make(string sName, float x, float y, Transform parent = null) {
		GameObject go = new GameObject(sName);
		// The parent is set first, so x and y stay world coordinates and become an offset from the
		// parent; Npc passes its own x and y, which gives its children zero offsets.
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	private static Texture2D Tex(string sName, int iWidth, int iHeight) {
		return new Texture2D(iWidth, iHeight) { name = sName };
	}

	private static AudioClip Clip(string sName) {
		return new AudioClip { name = sName };
	}

	private static void Wall(string sName, int iBanId, float x, float y, float fWidth, float fHeight) {
		GameObject go = Make(sName, x, y);
		go.AddComponent<Wall>().banId = iBanId;
		Collider c = go.AddComponent<Collider>();
		// As triggers, the walls get OnTriggerEnter and OnTriggerExit from Host instead of
		// OnCollisionEnter.
		c.isTrigger = true;
		c.size = new Vector3(fWidth, fHeight, 1);
	}

	/// <summary>An NPC with its named child collider and a hidden true face.</summary>
	private static void Npc(string sName, float x, float y, string sColliderName) {
		GameObject go = Make(sName, x, y);
		go.AddComponent<NPC>();
		go.AddComponent<Renderer>();
		// The collider is on the child, so Host's overlap messages go to the child's components,
		// not to the NPC script.
		Make(sColliderName, x, y, go.transform).AddComponent<Collider>();
		GameObject goFace = Make("TrueFace", x, y, go.transform);
		TrueFace face = goFace.AddComponent<TrueFace>();
		face.spriteRenderer = goFace.AddComponent<SpriteRenderer>();
		// The face stays hidden until something enables it, because the screen print lists only
		// enabled renderers.
		face.spriteRenderer.enabled = false;
		face.spriteGood = new Sprite { name = "spriteGood" };
		face.spriteEvil = new Sprite { name = "spriteEvil" };
	}
}
