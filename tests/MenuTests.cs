/*
 * Drives the menu scene through SceneTest's click and key commands, then checks the recorded GUI
 * draw calls, Host's quit flag and the GUIManager's show flags. Each test gets a freshly built
 * scene, so menu state does not carry over.
 */
using UnityEngine;
using Xunit;

/// <summary>The main menu, the tutorial, credits and support.</summary>
public class MenuTests : SceneTest {

	[Fact]
	public void MainMenuIsLaidOutForTheScreenAndEscapeQuits() {
		foreach (string sTexture in new[] { "mainBackground", "mainLogo", "supportButton" })
			Assert.Contains("texture " + sTexture, Drawn);
		// The buttons stack at y 432, 648 and 864, which are 0.4, 0.6 and 0.8 of the 1080-pixel
		// Screen.height. Play's click at 300, 490 falls inside the rectangle from 100 to 500 and
		// from 432 to 552.
		Assert.Contains("texture mainPlayButton (x:100.00, y:432.00, width:400.00, height:120.00)", Drawn);
		Assert.Contains("texture mainTutorialButton (x:100.00, y:648.00", Drawn);
		Assert.Contains("texture mainInfoButton (x:100.00, y:864.00", Drawn);
		Assert.Contains("label \"1.0\" (x:0.00, y:1035.00, width:1880.00", Drawn);
		// On the bare main menu Escape quits, but over credits or support it only closes them.
		Run("key Escape");
		Assert.True(Host.quitRequested);
	}

	[Fact]
	public void TutorialStepsBackAndForthThenStartsPlay() {
		Run(Tutorial, Next, Next, "wait 1");
		Assert.Contains("texture tutorialText3 ", Drawn);
		Run("key Escape");
		Assert.True(Gui.showTutorialMenu2);
		Run(Back, Back);
		Assert.True(Gui.showMainMenu);
		Assert.False(Gui.showTutorialMenu1);
		// Six Next clicks from the first page run past the last tutorial page and start a round.
		Run(Tutorial, Next, Next, Next, Next, Next, Next);
		Assert.True(Gm.bGameHasStarted);
	}

	[Fact]
	public void PhoneShowsItsOwnTutorialArt() {
		Reload(bPhone: true);
		Run(Tutorial, Next, Next, "wait 1");
		Assert.Contains("texture tutorialText3mobile", Drawn);
		Run(Next, Next, "wait 1");
		Assert.Contains("texture tutorialText5mobile", Drawn);
	}

	[Fact]
	public void EscapeIsTakenOnceWithinItsLock() {
		// The second Escape comes at once and is ignored, so only one page is stepped back. After
		// 12 waits the lock has run out.
		Run(Tutorial, Next, Next, "key Escape", "key Escape");
		Assert.True(Gui.showTutorialMenu2);
		Run("wait 12", "key Escape");
		Assert.True(Gui.showTutorialMenu1);
	}

	[Fact]
	public void CreditsDrawOverTheMenuAndCloseOnClickOrEscape() {
		Run(Info, "wait 1");
		Assert.Contains("texture mainBackground", Drawn);
		Assert.Contains("texture creditsText", Drawn);
		Run(Panel);
		Assert.False(Gui.showCreditsMenu);
		Run(Info, "key Escape");
		Assert.False(Gui.showCreditsMenu);
		Assert.False(Host.quitRequested);
	}

	[Fact]
	public void SupportOpensAMailDraftAndClosesByBackOrEscape() {
		Run(Support, Panel);
		Assert.Contains("open URL mailto:support@studio.example", output.ToString());
		Run("click 1480 840");
		Assert.False(Gui.showSupportScreen);
		Run(Support, "key Escape");
		Assert.False(Gui.showSupportScreen);
		Assert.False(Host.quitRequested);
	}
}
