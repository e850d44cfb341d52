/*
 * Exercises the play field through hold, touch and click commands and reads positions, scores and
 * draw calls back from scene objects. Most tests press Play first, since clicks fire and the pad
 * steers only once a round runs. Hits are checked through score, destroyed NPCs and the floating
 * text they leave, and message boxes through the manager's open, disable and switch calls.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The pads, walls, shooting, hits, flying text, powerup, true face, spirits and message boxes.</summary>
public class WorldTests : SceneTest {
	private static MW_JoystickPad Pad { get { return Find<MW_JoystickPad>("JoystickPad"); } }
	/// <summary>
	/// The message box manager is a component on the GameManager object.
	/// </summary>
	private static A_MessageBoxManager Boxes { get { return Find<A_MessageBoxManager>("GameManager"); } }

	[Fact]
	public void PadMovesThePlayerTowardTheHeldSide() {
		Run(Play, PadLeft + " 10");
		Assert.True(Player.transform.position.x < 0);
		Assert.True(Pad.IsClickPositionOnHere(new Vector2(20, 20)));
		Assert.False(Pad.IsClickPositionOnHere(new Vector2(500, 500)));
	}

	[Fact]
	public void TouchWinsOverTheMouseAndADisabledPadDoesNothing() {
		Run(Play);
		// The mouse is held on PadLeft's own point in bottom-up screen coordinates (1080 - 984 =
		// 96). The touch at 170, 984 still wins and moves the player right.
		Input.mousePosition = new Vector3(20, 96, 0);
		Input.mouseButtonHeld = true;
		Run("touch 170 984 10");
		Input.mouseButtonHeld = false;
		Assert.True(Player.transform.position.x > 0);
		Pad.bEnabled = false;
		Vector3 v = Player.transform.position;
		Run(PadLeft + " 10");
		Assert.Equal(v, Player.transform.position);
		Assert.DoesNotContain("tPad", Drawn);
	}

	[Fact]
	public void WallStopsThePlayerUntilItLeaves() {
		// A long left hold reaches the wall and sets leftBan. A further left hold then leaves x
		// unchanged, and a hold at 170, 984 clears the ban.
		Run(Play, PadLeft + " 300");
		Assert.True(Player.leftBan);
		float x = Player.transform.position.x;
		Run(PadLeft + " 10");
		Assert.Equal(x, Player.transform.position.x);
		Run("hold 170 984 30");
		Assert.False(Player.leftBan);
	}

	[Fact]
	public void ClickOffThePadDuringPlayFiresABulletThatGoesAfterFourTenths() {
		// Before Play a click fires nothing.
		Run("click 400 540", "wait 1");
		Assert.Null(GameObject.Find("Bullet(Clone)"));
		Run(Play, "click 400 540", "wait 10");
		// The click at x 400 lies left of the 960 centre, so the bullet flies toward negative x.
		// It is gone 26 waits after firing.
		Assert.True(GameObject.Find("Bullet(Clone)").transform.position.x < -1);
		Assert.Matches("sound shot[12] at", output.ToString());
		Run("wait 16");
		Assert.Null(GameObject.Find("Bullet(Clone)"));
		// A click on the pad steers and does not fire.
		Run("click 20 984", "wait 1");
		Assert.Null(GameObject.Find("Bullet(Clone)"));
	}

	[Fact]
	public void EvilHitScoresAndRaisesAGreenPlus() {
		Run(Play, ShootEvil, "wait 20");
		Assert.Equal(10, Gm.score);
		Assert.Null(GameObject.Find("Evil NPC 1"));
		TextMesh text = Find<TextMesh>("FlyingScoreText(Clone)");
		Assert.Equal("+ 10", text.text);
		Assert.Equal(1, text.color.g);
		// A collision with two contacts on the same NPC is one death.
		Run("click 400 540");
		Collision hit = new Collision(GameObject.Find("EvilCollider").GetComponent<Collider>());
		hit.contacts = new[] { hit.contacts[0], hit.contacts[0] };
		typeof(Bullet).GetMethod("OnCollisionEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<Bullet>("Bullet(Clone)"), new object[] { hit });
		Assert.Equal(20, Gm.score);
	}

	[Fact]
	public void GoodHitLowersTheScoreInRedAndEndsTheRound() {
		Run(Play, ShootGood, "wait 20");
		Assert.Equal(-10, Gm.score);
		Assert.Null(GameObject.Find("Good NPC"));
		TextMesh text = Find<TextMesh>("FlyingScoreText(Clone)");
		// Both labels are four characters wide: "+ 10" for a gain and " -10" for a loss.
		Assert.Equal(" -10", text.text);
		Assert.Equal((1f, 0f), (text.color.r, text.color.g));
		Assert.False(Gm.bGameHasStarted || Gui.showHUD);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Gui.bIsKeyboardOpen);
	}

	[Fact]
	public void FlyingTextRisesFadesWithItsShadowAndGoes() {
		Run(Play, ShootEvil, "wait 20");
		FlyingScoreText text = Find<FlyingScoreText>("FlyingScoreText(Clone)");
		float y = text.transform.position.y, a = text.textMesh.color.a;
		Run("wait 10");
		Assert.True(text.transform.position.y > y);
		Assert.True(text.textMesh.color.a < a);
		Assert.Equal(text.textMesh.color.a, text.textMeshShadow.color.a);
		Run("wait 60");
		Assert.Null(GameObject.Find("FlyingScoreText(Clone)"));
	}

	[Fact]
	public void PowerupGoesWhenThePlayerComesNear() {
		Run(Play, PadLeft + " 60");
		Assert.NotNull(GameObject.Find("Powerup"));
		Run(PadLeft + " 15");
		// Fifteen more waits bring the player to about x -2.5, where the powerup is taken.
		Assert.InRange(Player.transform.position.x, -2.6f, -2.4f);
		Assert.Null(GameObject.Find("Powerup"));
	}

	[Fact]
	public void TrueFaceShowsHidesAndCanBeHiddenForGood() {
		TrueFace face = Find<TrueFace>("TrueFace");
		face.SetIfGoodOrBad(true);
		face.Show();
		Assert.True(face.spriteRenderer.enabled);
		Assert.Equal("spriteGood", face.spriteRenderer.sprite.name);
		face.SetHidden();
		Assert.False(face.spriteRenderer.enabled);
		face.HideAndNeverShowAgain();
		face.Show();
		Assert.False(face.spriteRenderer.enabled);
		Assert.True(face.bIsHidden);
	}

	[Fact]
	public void GoodSpiritPulsesAndDriftsAlongZButAnEvilOneDoesNothing() {
		Run(Play, "wait 30");
		Light light = Find<Light>("SpiritShower");
		Assert.InRange(light.intensity, 0.39f, 0.4f);
		Assert.InRange(light.transform.position.z, 0.9f, 1.1f);
		Find<SpiritShower>("SpiritShower").bIsGood = false;
		Run("wait 10");
		Assert.InRange(light.transform.position.z, 0.9f, 1.1f);
	}

	[Fact]
	public void RightTouchPadSitsHalfAWidthFromTheRightEdge() {
		// 1620 is the 1920 Screen.width minus 300.
		Assert.Equal(1920 - 300, Find<GUITexture>("RightTouchPad").pixelInset.x);
	}

	[Fact]
	public void OpenBoxIsDrawnOnTheHudAndClosesOnClick() {
		Boxes.OpenMessageBox(A_MessageBoxManager.MessageBoxIDs.MB_DEBUG, true);
		Run(Play, "wait 1");
		// The box is centred: (1920 - 600) / 2 = 660 and (1080 - 300) / 2 = 390. It is drawn
		// before the score label, and the click at 960, 540 falls inside it.
		Assert.Contains("texture tBox (x:660.00, y:390.00, width:600.00, height:300.00)", Drawn);
		Assert.True(Drawn.IndexOf("tBox") < Drawn.IndexOf("SCORE:"));
		Run("click 960 540");
		Assert.False(Boxes.mbDebugTest.IsVisibleNow());
	}

	[Fact]
	public void RefusedOrDisabledOpenLeavesTheCurrentBox() {
		A_MessageBoxManager boxes = Boxes;
		A_MessageBox other = boxes.mbCurrent = boxes.gameObject.AddComponent<A_MessageBox>();
		// While the manager is disabled the open is refused. After Switch the same kind of open
		// succeeds although another box is current.
		boxes.Disable();
		boxes.OpenMessageBox(A_MessageBoxManager.MessageBoxIDs.MB_DEBUG, false);
		Assert.False(boxes.mbDebugTest.IsVisibleNow());
		boxes.Switch();
		boxes.OpenMessageBox(A_MessageBoxManager.MessageBoxIDs.MB_DEBUG, true);
		Assert.True(boxes.mbDebugTest.IsVisibleNow());
		boxes.mbDebugTest.Close();
		// Once the other box is set as current again, the open is refused and the current box
		// stays.
		boxes.mbCurrent = other;
		boxes.OpenMessageBox(A_MessageBoxManager.MessageBoxIDs.MB_DEBUG, true);
		Assert.Same(other, boxes.mbCurrent);
		Assert.False(boxes.mbDebugTest.IsVisibleNow());
	}
}
