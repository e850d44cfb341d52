/*
 * Plays rounds through typed commands and checks the GameManager, the GUIManager, the hi-score
 * table, PlayerPrefs and the printed device output. A round ends either by Exit from the pause
 * menu or by shooting the good NPC, which opens name entry. Reload rebuilds the scene, so the
 * tests can check what persists.
 */
using UnityEngine;
using Xunit;

/// <summary>Play, pause, name entry, hi-scores, the cursor and sound.</summary>
public class RoundTests : SceneTest {

	[Fact]
	public void PlayHidesTheMenusAndShowsTheHud() {
		Run(Play, "wait 1");
		Assert.False(Gui.showMainMenu);
		Assert.Contains("cursor crosshair", output.ToString());
		Assert.Equal(1, Time.timeScale);
		Assert.True(Gm.bGameHasStarted);
		Assert.Contains("label \"SCORE:  0\"", Drawn);
	}

	[Fact]
	public void DebugInstantStartPlaysAtOnce() {
		Reload(change: () => Gui.bDebugInstantStart = true);
		Assert.True(Gm.bGameHasStarted);
	}

	[Fact]
	public void EscapePausesAndResumeEscapeOrBackGoesOn() {
		Run(Play, "key Escape", "wait 1");
		Assert.True(Gui.showPauseMenu);
		Assert.Equal(0, Time.timeScale);
		Run(Resume);
		Assert.False(Gui.showPauseMenu);
		Assert.Equal(1, Time.timeScale);
		// The 12 waits let the Escape lock run out. The second Escape resumes from pause, and
		// after a third the click closes the pause menu.
		Run("wait 12", "key Escape", "wait 12", "key Escape");
		Assert.False(Gui.showPauseMenu);
		Run("wait 12", "key Escape", "click 1540 840");
		Assert.False(Gui.showPauseMenu);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ExitPostsTheScoreAndReloadsLater() {
		// The reload comes between 10 and 20 waits after Exit, not at once.
		Run(Play, ShootEvil, "wait 20", "key Escape", Exit, "wait 10");
		Assert.DoesNotContain("load level", output.ToString());
		Run("wait 10");
		Assert.Contains("load level 0", output.ToString());
		Gm.highscoreManager.InvokeStartingGettingScores(0);
		Run("wait 1");
		// Exit posted 10 with no name, so the line is an empty name, two spaces and the score.
		Assert.Equal("  10", Gm.highscoreManager.sHighScores);
	}

	[Fact]
	public void RoundEndTakesATypedNameAndPostsOnEnter() {
		Run(Play, ShootGood, "wait 20");
		Assert.Contains("WRITE YOUR NAME FOR HI-SCORE!", Drawn);
		Run("type Bob", "key Return");
		Assert.Equal("Bob", PlayerPrefs.GetString("PlayerName", ""));
		Assert.True(Gui.showEndScreen);
	}

	[Fact]
	public void ShiftAndCapsLockCapitaliseAndBackspaceDeletes() {
		// Shift A gives A. CapsLock turns capitals on, so B stays B, while Shift with CapsLock
		// gives a lower c. D is capital, and Backspace then removes it, leaving ABc.
		Run(Play, ShootGood, "wait 20", "key A shift", "key CapsLock", "key B", "key C shift", "key D", "key Backspace");
		Assert.Equal("ABc", Gm.sPlayerName);
	}

	[Theory]
	[InlineData("Return", "Ann")]
	[InlineData("Escape", "")]
	public void PhoneKeyboardPostsAndKeepsTheNameOnlyWhenDone(string sKey, string sKeptName) {
		Reload(bPhone: true);
		// Either key posts the typed name with -10, but only Return keeps the name for the rebuilt
		// scene.
		Run(Play, ShootGood, "wait 20", "type Ann", "key " + sKey, "wait 40");
		Assert.Equal("Ann  -10", Gm.highscoreManager.sHighScores);
		Reload(bPhone: true);
		Assert.Equal(sKeptName, Gm.sPlayerName);
	}

	[Fact]
	public void HiScoresAppearHalfASecondAfterPostingAndBackReloads() {
		Run(Play, ShootGood, "wait 20", "type Bob", "key Return", "wait 25");
		Assert.Contains("label \"HI-SCORES\"", Drawn);
		// After 25 waits the heading is drawn but the table is still empty. It fills within the
		// next 10.
		Assert.Equal("", Gm.highscoreManager.sHighScores);
		Run("wait 10");
		Assert.Equal("Bob  -10", Gm.highscoreManager.sHighScores);
		Run("click 1515 810");
		Assert.Contains("load level 0", output.ToString());
	}

	[Fact]
	public void TableKeepsTheTenBestBestFirstAcrossAReload() {
		for (int i = 1; i <= 11; i++)
			Gm.highscoreManager.PostScore("P" + i, i);
		Reload();
		Run(Play, ShootGood, "wait 20", "type Zed", "key Return", "wait 40");
		// Scores 1 to 11 plus Zed's -10 make twelve entries. Only the ten highest are kept,
		// highest first, so P1 and Zed drop out, even though the posts came before a Reload.
		Assert.Equal("P11  11\nP10  10\nP9  9\nP8  8\nP7  7\nP6  6\nP5  5\nP4  4\nP3  3\nP2  2", Gm.highscoreManager.sHighScores);
		Run("key Escape");
		Assert.Contains("load level 0", output.ToString());
	}

	[Fact]
	public void CursorCallsSetTheirTextures() {
		Gui.ShowCrosshair();
		Gui.EmptyCrosshair();
		Time.realtimeSinceStartup = 0.01f;
		Gui.BlinkCrosshair();
		Time.realtimeSinceStartup = 0.1f;
		Gui.BlinkCrosshair();
		// EmptyCrosshair and the blink at 0.01 s both give crosshairUnavailable1. At 0.1 s the
		// blink gives crosshairUnavailable2, so the texture follows realtimeSinceStartup.
		Assert.EndsWith("cursor crosshair\ncursor crosshairUnavailable1\ncursor crosshairUnavailable1\ncursor crosshairUnavailable2\n", output.ToString());
	}

	[Fact]
	public void SoundOffIsKeptAndSilencesPlaySoundUntilToggledOn() {
		Run(Play, "key Escape", ToggleSound);
		Assert.False(Gm.soundManager.audioListener.enabled);
		Assert.False(Gm.soundManager.goMusic.activeSelf);
		// Sound-off survives this rebuild, so PlaySound prints nothing until Toggle turns it back
		// on.
		Reload();
		SoundManager sm = Gm.soundManager;
		sm.PlaySound(new AudioClip { name = "boom" });
		Assert.DoesNotContain("sound boom", output.ToString());
		sm.Toggle();
		Assert.True(sm.audioListener.enabled && sm.goMusic.activeSelf);
		Assert.Contains("sound acEnabled", output.ToString());
		sm.transform.position = new Vector3(1, 2, 0);
		sm.PlaySound(new AudioClip { name = "boom" });
		Assert.Contains("sound boom at (1.0, 2.0, 0.0)", output.ToString());
	}
}
