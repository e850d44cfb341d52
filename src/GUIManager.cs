/*
 * Runs every screen of the game's interface in Unity's immediate-mode GUI, driven by boolean
 * flags. The screens are the main menu, credits, a six-page tutorial, the support screen, the HUD,
 * the pause menu, name entry for the high score and the high-score list. OnGUI checks the flags in
 * a fixed order on each GUI event, so several screens can draw in one pass and later blocks draw
 * over earlier ones. Layout is designed for 1920x1080 and scaled by X and Y. Time.timeScale stays
 * at 0 from Start until StartGame, and the pause menu sets it back to 0. Desktop name entry is
 * read in Update and mobile entry comes from TouchScreenKeyboard; both post the score and switch
 * to the end screen.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour {

	/// <summary>
	/// When set, Start calls StartGame at once and skips the menus.
	/// </summary>
	public bool bDebugInstantStart;

	//Texture assets
	public Texture2D mainLogo;
	public Texture2D mainBackground;
	public Texture2D mainPlayButton;
	public Texture2D mainInfoButton;
	public Texture2D mainTutorialButton;
	public Texture2D creditsBackground;
	public Texture2D creditsText;
	public Texture2D tutorialText1;
	public Texture2D tutorialText2;
	public Texture2D tutorialText3;
	public Texture2D tutorialText3mobile;
	public Texture2D tutorialText4;
	public Texture2D tutorialText5;
	public Texture2D tutorialText5mobile;
	public Texture2D tutorialText6;
	public Texture2D tutorialBackground;
	public Texture2D next;
	public Texture2D back;
	public Texture2D start;
	public Texture2D supportButton;
	public Texture2D backLanrevel;
	//Screens
	public bool showMainMenu = true;
	public MW_GUI hud;
	/// <summary>
	/// The screen flags are separate booleans, not one state, so a button handler has to clear the
	/// flag it leaves and set the one it opens.
	/// </summary>
	public bool showCreditsMenu;
	public bool showTutorialMenu1;
	public bool showTutorialMenu2;
	public bool showTutorialMenu3;
	public bool showTutorialMenu4;
	public bool showTutorialMenu5;
	public bool showTutorialMenu6;
	public bool showSupportScreen;
	public bool showPauseMenu;
	public bool showHUD;
	public bool showEndScreen;
	public bool bMaxScoreReached;
	//references to managers
	public GameManager gameManager;
	//styles
	public GUIStyle gs;
	/// <summary>
	/// Start points this at the same GUIStyle object as gs. GUIStyle is a class, so "gs =
	/// originalGs" restores the reference but does not undo font size, alignment or colour changes
	/// made through gs.
	/// </summary>
	public GUIStyle originalGs;
	public GUIStyle gsSettingsButton;
	
	//variables for responsiveness
	private float x_offset = Screen.width/10;
	private float y_offset = Screen.height/10;

	//crosshair
	public Texture2D crosshair;
	public Texture2D crosshairUnavailable1;
	public Texture2D crosshairUnavailable2;
	//escape
	public float fLastTimeEscapeButtonPressed;
	private float fEscapeButtonLockTime = 0.2f;
	//keyboard
	public TouchScreenKeyboard touchScreenKeyboard;
	/// <summary>
	/// While true, OnGUI draws the name prompt and, on desktop, Update feeds key presses into the
	/// player name.
	/// </summary>
	public bool bIsKeyboardOpen;

	//private
	private bool bIsMobile;
	private bool bWithSettingsButton;


	/// <summary>
	/// Scales a horizontal length from the 1920-wide design. With bKeepAspectRatio it scales by
	/// height instead, through Y, so shapes keep their proportions. At 1280x1024, X(76) is 50.7 but
	/// X(76, true) is 72.1.
	/// </summary>
	public float X(float x_for_1920, bool bKeepAspectRatio = false){
		
		if(bKeepAspectRatio){
			return Y(x_for_1920, false);
		}
		return x_for_1920 * Screen.width / 1920f;
	}

	/// <summary>
	/// Mirror of X: it scales by the 1080 design height, or by width when bKeepAspectRatio is set.
	/// It calls X with false, so the two cannot recurse into each other.
	/// </summary>
	public float Y(float y_for_1080, bool bKeepAspectRatio = false){

		if(bKeepAspectRatio){
			return X(y_for_1080, false);
		}
		return y_for_1080 * Screen.height / 1080f;
	}

	/// <summary>
	/// A square button sized from the height scale; a click only raises showPauseMenu.
	/// </summary>
	private void DrawSettingsButton(){
		float fSettingsButtonSize = X(76f, true);
		Rect rect = new Rect(X(10f), Y(20f), fSettingsButtonSize, fSettingsButtonSize);
		if(GUI.Button(rect, "", gsSettingsButton)){
			showPauseMenu = true;
		}
	}

	private float AspectRatio(){
		return (float)Screen.width / Screen.height;
	}

	/// <summary>
	/// Left edge for a background drawn 1920 design pixels wide at height scale. Above aspect 1.6
	/// it starts at 0. Otherwise it is centred by splitting the overflow: at 1024x768 the image is
	/// 1365 wide and starts at -171.
	/// </summary>
	private float BeautifulBackgroundXStart(){
		float fAspectRatio = AspectRatio();
		if(fAspectRatio > 1.6f){
			return 0f;
		}
		return (X(1920f, true) - Screen.width)/ -2;
	}

	/// <summary>
	/// Vertical counterpart for a 1080-high design scaled by width. At 1024x768 it gives 96.
	/// </summary>
	private float BeautifulBackgroundYStart(){
		
		float fAspectRatio = AspectRatio();
		if(fAspectRatio > 1.6f){
			return 0f;
		}
		return (Y(1080, true) - Screen.height ) / -2;
	}


	/// <summary>
	/// The hotspot (32, 32) is the texture point placed on the mouse position, for every cursor set
	/// in this class.
	/// </summary>
	public void EmptyCrosshair(){
		Cursor.SetCursor(crosshairUnavailable1, new Vector2(32, 32), CursorMode.Auto);
	}

	public void ShowCrosshair(){
		Cursor.SetCursor(crosshair, new Vector2(32, 32), CursorMode.Auto);
	}

	/// <summary>
	/// Switches between the two unavailable textures on the sign of a sine of real time, so it
	/// still blinks while timeScale is 0. Each texture shows for about 79 ms (pi/40 s).
	/// </summary>
	public void BlinkCrosshair(){
		if(Mathf.Sin(Time.realtimeSinceStartup * 40f) > 0){
			Cursor.SetCursor(crosshairUnavailable1, new Vector2(32, 32), CursorMode.Auto);
		}else{
			Cursor.SetCursor(crosshairUnavailable2, new Vector2(32, 32), CursorMode.Auto);
		}
	}

	private bool IsEscapeButtonPressed(){
		// A press inside the lock window is ignored, and the stamp is refreshed only when a press
		// is accepted.
		if(Time.realtimeSinceStartup - fLastTimeEscapeButtonPressed < fEscapeButtonLockTime){
			return false;
		}

		if(Input.GetKeyDown(KeyCode.Escape)){
			
			fLastTimeEscapeButtonPressed = Time.realtimeSinceStartup;
			return true;
		}	
		return false;
	}

	/// <summary>
	/// Clears the main menu, tutorial and credits flags, then shows the HUD. It lifts the time
	/// freeze set in Start and sets gameManager.bGameHasStarted.
	/// </summary>
	public void StartGame(){
		showMainMenu = false;
		showTutorialMenu1 = false;
		showTutorialMenu2 = false;
		showTutorialMenu3 = false;
		showTutorialMenu4 = false;
		showTutorialMenu5 = false;
		showTutorialMenu6 = false;
		showCreditsMenu = false;
		showHUD = true;

		Cursor.SetCursor(crosshair, new Vector2(32, 32), CursorMode.Auto);
		Time.timeScale = 1;
		gameManager.bGameHasStarted = true;
	}

	/// <summary>
	/// The scene needs an object named exactly "GameManager". If Find returns null, the
	/// GetComponent call throws.
	/// </summary>
	void Start () {
		bWithSettingsButton = true;
		Time.timeScale = 0;
		gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		bIsMobile = gameManager.IsMobile();

		x_offset = Screen.width / 10;
		y_offset = Screen.height / 10;

		originalGs = gs;

		if(bDebugInstantStart){
			StartGame();
		}
	}

	void Update () {

		// Update runs once per frame, so each key-down adds one character; OnGUI, which runs per
		// GUI event, could add it more than once.
		if(bIsKeyboardOpen && !gameManager.IsMobile()){
			ChangePlayerNameOnComputerScreen();
		}
	}

	public void OpenKeyboard(){
		touchScreenKeyboard = TouchScreenKeyboard.Open(gameManager.sPlayerName);
		bIsKeyboardOpen = true;
	}

	/// <summary>
	/// Scans key codes 0 to 255 and, because every branch breaks, handles only the lowest code
	/// pressed this frame. The code is cast straight to a char, so KeyCode.A (97) becomes 'a'.
	/// </summary>
	private void ChangePlayerNameOnComputerScreen(){
		string sPlayerName = gameManager.sPlayerName;
		
		for(int i=0;i<256;i++){
			if(Input.GetKeyDown((KeyCode)i)){
				char c = System.Convert.ToChar(i);

				// Enter posts the score and closes entry.
				if(i == (int)KeyCode.Return){
					CloseKeyboardAndPostScore();
					break;
				}

				//backspace
				if(i == (int)KeyCode.Backspace){
					// Backspace on an empty name does nothing.
					if(sPlayerName.Length >= 1){
						sPlayerName = sPlayerName.Remove(sPlayerName.Length -1);
					}
					break;
				}

				// Other control keys, such as Escape and Tab, type nothing.
				if(char.IsControl(c)){
					break;
				}

				//capitalize function
				if(char.IsLetter(c)){
					// Letters arrive in lowercase. Caps Lock alone or Shift alone makes them
					// uppercase, but both together leave them lowercase, so Caps Lock plus Left
					// Shift plus A gives 'a'. Non-letters are never shifted.
					if(Input.GetKey(KeyCode.CapsLock) && (Input.GetKey(KeyCode.LeftShift) == false) && (Input.GetKey(KeyCode.RightShift) == false)){
						c = char.ToUpper(c);
					}
					
					if(Input.GetKey(KeyCode.CapsLock) == false){
						if((Input.GetKey(KeyCode.LeftShift)) || (Input.GetKey(KeyCode.RightShift))){
							c = char.ToUpper(c);
						}	
					}
				}

				sPlayerName += c;
				print(sPlayerName + i + "  " +  Time.realtimeSinceStartup);
				break;
			}
		}
		// Written back even when no key was pressed; in that case the name is unchanged.
		gameManager.sPlayerName = sPlayerName;
	}

	/// <summary>
	/// Adds a blinking '|' while the sine of real time times 10 is positive, about 0.31 s on and
	/// 0.31 s off whatever the timeScale. The font size set here stays on the shared gs.
	/// </summary>
	private void DisplayPlayerNameOnComputerScreen(Rect rect, float fFontSize){
		gs.fontSize = (int)fFontSize;

		string sPlayerName = gameManager.sPlayerName;
		bool bStick = Mathf.Sin(Time.realtimeSinceStartup * 10f) > 0;

		if(bStick){
			sPlayerName += "|";
		}

		GUI.Label(rect, sPlayerName, gs);	
	}

	/// <summary>
	/// Desktop finish path. It posts the score, leaves name entry for the end screen, unfreezes
	/// time and has the high-score manager begin fetching scores, passing 0.5.
	/// </summary>
	private void CloseKeyboardAndPostScore(){
		//POST SCORE
		gameManager.highscoreManager.PostScore(gameManager.sPlayerName, gameManager.score);
		
		bIsKeyboardOpen = false;
		showEndScreen = true;

		//decide where to save playerName
		if(gameManager.IsMobile()){
			if(touchScreenKeyboard.done){ 	
				PlayerPrefs.SetString("PlayerName", gameManager.sPlayerName);
			}
		}else{
			PlayerPrefs.SetString("PlayerName", gameManager.sPlayerName);
		}
		Time.timeScale = 1;
		gameManager.highscoreManager.InvokeStartingGettingScores(0.5f);
	}

	/// <summary>
	/// Sizes are fractions of screen height: at 1080 high the prompt font is 43 and the typed name
	/// 108.
	/// </summary>
	private void TickKeyboard(){	
		float fontSize = 0.04f * Screen.height;
		gs.fontSize = (int)fontSize;
		gs.alignment = TextAnchor.UpperCenter;
		Rect rect = new Rect(0, Screen.height * 0.2f, Screen.width, fontSize);
		GUI.Label(rect, "WRITE YOUR NAME FOR HI-SCORE!", gs);

		if(!gameManager.IsMobile()){
			// The name line sits 1.2 prompt font sizes below the prompt.
			rect.y += gs.fontSize * 1.2f;
			DisplayPlayerNameOnComputerScreen(rect, 0.1f * Screen.height);
		}else{			
			// Confirming and cancelling both post the keyboard text as the name and open the end
			// screen, but only a confirmed name is saved to PlayerPrefs.
			if(touchScreenKeyboard.done || touchScreenKeyboard.wasCanceled){

				//save player name
				gameManager.sPlayerName = touchScreenKeyboard.text;
				
				//POST SCORE
				gameManager.highscoreManager.PostScore(gameManager.sPlayerName, gameManager.score);
				
				//decide where to save playerName
				if(gameManager.IsMobile()){
					if(touchScreenKeyboard.done){ 	
						PlayerPrefs.SetString("PlayerName", gameManager.sPlayerName);
					}
				}else{
					PlayerPrefs.SetString("PlayerName", gameManager.sPlayerName);
				}
				
				bIsKeyboardOpen = false;
				showEndScreen = true;

				//Show High Scores
				Time.timeScale = 1;
				gameManager.highscoreManager.InvokeStartingGettingScores(0.5f);
			}
		}
	} 

	/// <summary>
	/// Reuses the credits panel as the hi-score board and fills it from
	/// highscoreManager.sHighScores. Back or Escape reloads the current scene.
	/// </summary>
	private void DisplayHighScores(){
		//hi-score background
		gs.fontSize = (int)(Screen.height * 0.1f);
		// This sets the colour on the font's material, so every label drawn with that font after
		// this uses white.
		gs.font.material.color = Color.white;
		Rect rect = new Rect(2.2f*x_offset, 2*y_offset, X(creditsBackground.width), Y(creditsBackground.height));
		GUI.DrawTexture(rect, creditsBackground);

		//back button
		Rect rectBackButton = new Rect(rect.xMax - X(backLanrevel.width + 30, true), rect.yMax - Y(backLanrevel.height + 30), X(backLanrevel.width), Y(backLanrevel.height));
		GUI.DrawTexture(rectBackButton, backLanrevel);
		if(GUI.Button(rectBackButton, "", gs) || IsEscapeButtonPressed()){
			showEndScreen = false;
			showMainMenu = true;
			Application.LoadLevel(Application.loadedLevel);
		}

		//title
		gs.alignment = TextAnchor.UpperCenter;
		gs.fontSize = (int)(Screen.height * 0.1f);
		GUI.Label(rect, "HI-SCORES", gs);

		//text
		gs.alignment = TextAnchor.UpperLeft;
		// The body starts 1.3 title font sizes below the title, measured before the size is cut.
		// At 1080 high that is 108 * 1.3 = 140.4.
		rect.y += gs.fontSize * 1.3f;
		gs.fontSize = (int)(Screen.height * 0.06f);
		rect.x += X(30);
		GUI.Label(rect, gameManager.highscoreManager.sHighScores, gs);
	}

	private void RestartGame(){
		Application.LoadLevel(Application.loadedLevel);
	}

	void OnGUI(){



		// The name prompt draws first, under any screen drawn later in this pass.
		if(bIsKeyboardOpen){
			TickKeyboard();
		}

		//arrows on each screen
		Rect rectArrowLeft = new Rect(X(57f), Screen.height - Y(10f) - Y(back.height), X(back.width, true), Y(back.height));
		Rect rectArrowRight = new Rect(Screen.width - X(57f, true) - X(next.width, true), Screen.height - Y(10f) - Y(next.height), X(next.width, true), Y(next.height));

		if(showMainMenu){
			// The background is 1920 design pixels wide at height scale, centred horizontally by
			// BeautifulBackgroundXStart on screens of aspect 1.6 or less, else from the left edge.
			GUI.DrawTexture(new Rect(BeautifulBackgroundXStart(), 0, X(1920f, true), Screen.height), mainBackground);
			GUI.DrawTexture(new Rect(X(200f, true), 0.75f * y_offset, X(mainLogo.width, true), Y(mainLogo.height)), mainLogo);

			DrawSupportButton();
			DrawVersionInfo();

			// Menu buttons are hidden while credits or support is open, so their clicks and
			// Escape-to-quit cannot fire underneath.
			if(!showCreditsMenu && !showSupportScreen){
				GUI.DrawTexture(new Rect(X(100f, true), 4 * y_offset, X(mainPlayButton.width * 0.8f, true), Y(mainPlayButton.height * 0.8f)), mainPlayButton);
				// Each button is a texture with an empty-text GUI.Button drawn over the same rect
				// to catch the click.
				if(GUI.Button(new Rect(X(100f, true), 4 * y_offset, (X(mainPlayButton.width * 0.8f, true)), Y(mainPlayButton.height * 0.8f)), "", gs)){
					showMainMenu = false;
					StartGame();
				}
				GUI.DrawTexture(new Rect(X(100f, true), 6 * y_offset, X(mainInfoButton.width * 0.8f, true), Y(mainInfoButton.height * 0.8f)), mainTutorialButton);
				if(GUI.Button(new Rect(X(100f, true), 6 * y_offset, X(mainPlayButton.width * 0.8f, true), Y(mainPlayButton.height * 0.8f)), "", gs)){
					showTutorialMenu1 = true;
					showMainMenu = false;

				}
				GUI.DrawTexture(new Rect(X(100f, true), 8 * y_offset, X(mainInfoButton.width * 0.8f, true), Y(mainInfoButton.height * 0.8f)), mainInfoButton);
				if(GUI.Button(new Rect(X(100f, true), 8 * y_offset, X(mainInfoButton.width * 0.8f, true), Y(mainInfoButton.height * 0.8f)), "", gs)){
					// Credits opens while the main menu stays flagged, so the menu background
					// keeps drawing behind the credits panel.
					showCreditsMenu = true;
					showMainMenu = true;
				}

				// Escape on the bare main menu quits the application.
				if(IsEscapeButtonPressed()){
					Application.Quit();
				}
			}

			if(showSupportScreen){
				DrawSupportScreen();
			}
		}
			
		if(showCreditsMenu){
			gs.fontSize = (int)(Screen.height * 0.055f);
			gs.alignment = TextAnchor.UpperCenter;
			
			Rect rect = new Rect((Screen.width - X(creditsBackground.width)) / 2, 2*y_offset, X(creditsBackground.width), Y(creditsBackground.height));
			GUI.DrawTexture(rect, creditsBackground);
			GUI.DrawTexture(rect, creditsText);
			// The whole panel is one button, so any click on it, or Escape, closes the credits.
			if(GUI.Button(rect, "", gs) || IsEscapeButtonPressed()){
				showCreditsMenu = false;
				showMainMenu = true;
			}

			gs = originalGs;
		}

		// The pages form a chain from 1 to 6. Next moves forward; back or Escape moves one page
		// back, and from page 1 returns to the main menu. Next on page 6 starts the game.
		if(showTutorialMenu1){
			
			GUI.DrawTexture(new Rect(BeautifulBackgroundXStart(), 0, X(1920f, true), Screen.height), tutorialBackground);
			// Page 1 text is anchored to the bottom of the 1080 design height.
			GUI.DrawTexture(new Rect(BeautifulBackgroundXStart(), Y(1080 - tutorialText1.height), X(1920f, true), Y(tutorialText1.height)), tutorialText1);
			
			GUI.DrawTexture(rectArrowLeft, back);
			GUI.DrawTexture(rectArrowRight, next);
			
			if(GUI.Button(rectArrowRight, "", gs)){
				showTutorialMenu1 = false;
				showTutorialMenu2 = true;
			}
			
			if(GUI.Button(rectArrowLeft, "", gs) || IsEscapeButtonPressed()){
				showTutorialMenu1 = false;
				showMainMenu = true;
			}
		}


		if(showTutorialMenu2){
			Rect rect = new Rect(BeautifulBackgroundXStart(), 0, X(1920f, true), Screen.height);
			GUI.DrawTexture(rect, tutorialBackground);
			GUI.DrawTexture(rect, tutorialText2);
			GUI.DrawTexture(rectArrowRight, next);
			GUI.DrawTexture(rectArrowLeft, back);
			if(GUI.Button(rectArrowRight, "", gs)){
				showTutorialMenu2 = false;
				showTutorialMenu3 = true;
			}
			if(GUI.Button(rectArrowLeft, "", gs) || IsEscapeButtonPressed()){
				showTutorialMenu2 = false;
				showTutorialMenu1 = true;
			}
		}



		if(showTutorialMenu3){
			Rect rect = new Rect(BeautifulBackgroundXStart(), 0, X(1920f, true), Screen.height);
			GUI.DrawTexture(rect, tutorialBackground);
			// Pages 3 to 6 stretch their text across the full width, with height scaled by width;
			// at 1024x768 that is 576 high.
			rect = new Rect(0, 0, Screen.width, Y(1080, true));
			GUI.DrawTexture(rect,bIsMobile ? tutorialText3mobile : tutorialText3);
			GUI.DrawTexture(rectArrowRight, next);
			GUI.DrawTexture(rectArrowLeft, back);
			if(GUI.Button(rectArrowRight, "", gs)){
				showTutorialMenu3 = false;
				showTutorialMenu4 = true;
			}
			if(GUI.Button(rectArrowLeft, "", gs) || IsEscapeButtonPressed()){
				showTutorialMenu3 = false;
				showTutorialMenu2 = true;
			}
		}

		if(showTutorialMenu4){
			Rect rect = new Rect(BeautifulBackgroundXStart(), 0, X(1920f, true), Screen.height);
			GUI.DrawTexture(rect, tutorialBackground);
			rect = new Rect(0, 0, Screen.width, Y(1080, true));
			GUI.DrawTexture(rect, tutorialText4);

			GUI.DrawTexture(rectArrowRight, next);
			GUI.DrawTexture(rectArrowLeft, back);
			if(GUI.Button(rectArrowRight, "", gs)){
				showTutorialMenu4 = false;
				showTutorialMenu5 = true;
			}
			if(GUI.Button(rectArrowLeft, "", gs) || IsEscapeButtonPressed()){
				showTutorialMenu4 = false;
				showTutorialMenu3 = true;
			}
		}
		
		if(showTutorialMenu5){
			Rect rect = new Rect(BeautifulBackgroundXStart(), 0, X(1920f, true), Screen.height);
			GUI.DrawTexture(rect, tutorialBackground);
			rect = new Rect(0, 0, Screen.width, Y(1080, true));
			GUI.DrawTexture(rect, bIsMobile ? tutorialText5mobile : tutorialText5);
			GUI.DrawTexture(rectArrowRight, next);
			GUI.DrawTexture(rectArrowLeft, back);
			if(GUI.Button(rectArrowRight, "", gs)){
				showTutorialMenu5 = false;
				showTutorialMenu6 = true;
			}
			if(GUI.Button(rectArrowLeft, "", gs) || IsEscapeButtonPressed()){
				showTutorialMenu5 = false;
				showTutorialMenu4 = true;
			}
		}
		
		if(showTutorialMenu6){
			Rect rect = new Rect(BeautifulBackgroundXStart(), 0, X(1920f, true), Screen.height);
			GUI.DrawTexture(rect, tutorialBackground);
			rect = new Rect(0, 0, Screen.width, Y(1080, true));
			GUI.DrawTexture(rect, tutorialText6);
			GUI.DrawTexture(rectArrowRight, next);
			GUI.DrawTexture(rectArrowLeft, back);
			if(GUI.Button(rectArrowRight, "", gs)){
				showTutorialMenu6 = false;
				StartGame();
			}
			if(GUI.Button(rectArrowLeft, "", gs) || IsEscapeButtonPressed()){
				showTutorialMenu6 = false;
				showTutorialMenu5 = true;
			}
		}

		if(showHUD){
			hud.Draw();
			gs.fontSize = (int)(Screen.height * 0.055f);
			gs.alignment = TextAnchor.UpperRight;
			// Escape during play opens the pause menu and returns at once. The score label is
			// skipped for that event, and the pause menu first draws on the next one.
			if(!showPauseMenu && IsEscapeButtonPressed()){
				showPauseMenu = true;
				return;
			}else{
				GUI.Label(new Rect(0, 0.5f*y_offset, Screen.width-X(30f) ,100), "SCORE:  "+gameManager.score.ToString(),gs);
			}

			gs = originalGs;
		}

		if(showPauseMenu){
			// Set on every event while the menu is open, so game time stays frozen until a button
			// clears showPauseMenu.
			Time.timeScale = 0;
			gs.fontSize = (int)(Screen.height * 0.085f);
			gs.font.material.color = Color.white;
			Rect rectCreditsBackground = new Rect(2.2f*x_offset, 2*y_offset, X(creditsBackground.width), Y(creditsBackground.height) );
			GUI.DrawTexture(rectCreditsBackground, creditsBackground);


			gs.alignment = TextAnchor.UpperRight;
			// Rows sit at 3, 4 and 5 tenths of the screen height, each 90 design pixels tall.
			// RESUME returns at once, so no other pause button is handled in that event.
			if(GUI.Button(new Rect(rectCreditsBackground.x, 3f*y_offset , rectCreditsBackground.width, Y(90)), "RESUME", gs) || IsEscapeButtonPressed()){
				print("RESUME GAME");
				showPauseMenu = false;
				Time.timeScale = 1;
				return;
			}

				if(GUI.Button(new Rect(rectCreditsBackground.x,4f*y_offset ,rectCreditsBackground.width , Y(90)), "TOGGLE SOUND", gs) ){
					gameManager.ToggleSound();

				}
				// EXIT posts the current score and reloads the scene 0.3 s later through Invoke.
				// timeScale is set to 1 first because Invoke runs on scaled time and would never
				// fire at 0.
				if(GUI.Button(new Rect(rectCreditsBackground.x, 5f*y_offset,rectCreditsBackground.width , Y(90)), "EXIT", gs)){
					//POST SCORE
					gameManager.highscoreManager.PostScore(gameManager.sPlayerName, gameManager.score);

					showHUD = false;
					showPauseMenu = false;
					showMainMenu = true;
					Time.timeScale = 1;
					Invoke("RestartGame", 0.3f);
				}

			
			Rect rect = new Rect(rectCreditsBackground.xMax - X(backLanrevel.width, true), rectCreditsBackground.yMax - Y(backLanrevel.height), X(backLanrevel.width), Y(backLanrevel.height));
			GUI.DrawTexture(rect , backLanrevel);
			// Leaves the pause menu like RESUME, but without the Escape check.
			if(GUI.Button(rect, "", gs)){
				showPauseMenu = false;
				showHUD = true;
				Time.timeScale = 1;
			}		


			gs = originalGs;
		}
		
		// Drawn last, so the hi-score board sits on top of anything else flagged in the same pass.
		if(showEndScreen){
			DisplayHighScores();
		}
		
	}

	/// <summary>
	/// Sits 20 design pixels from the right edge and 50 from the bottom. A click raises
	/// showSupportScreen, which the main-menu block then draws.
	/// </summary>
	private void DrawSupportButton(){
		Rect rect = new Rect(Screen.width - X(supportButton.width + 20, true), 
		                     Screen.height - Y(supportButton.height + 50), 
		                     X(supportButton.width, true), 
		                     Y(supportButton.height));

		GUI.DrawTexture(rect, supportButton);
		if(GUI.Button(rect, "", gs)){
			showSupportScreen = true;
		}
	}

	/// <summary>
	/// A centred panel; back or Escape closes it and keeps the main menu.
	/// </summary>
	private void DrawSupportScreen(){
		
		//background
		Rect rect = new Rect( (Screen.width - X(creditsBackground.width)) / 2,
		                     2 * y_offset, 
		                     X(creditsBackground.width), 
		                     Y(creditsBackground.height));
		GUI.DrawTexture(rect, creditsBackground);
		
		//back button
		Rect rectBackButton = new Rect(rect.xMax - X(backLanrevel.width, true), rect.yMax - Y(backLanrevel.height), X(backLanrevel.width), Y(backLanrevel.height));
		GUI.DrawTexture(rectBackButton, backLanrevel);
		if(GUI.Button(rectBackButton, "", gs) || IsEscapeButtonPressed()){
			showSupportScreen = false;
			showMainMenu = true;
		}
		
		//text
		rect.y = rect.yMin + 0.5f * ((rect.yMax - rect.yMin) / 2);
		rect.height /= 3;
		gs.fontSize = (int)Y(60);
		gs.alignment = TextAnchor.MiddleCenter;
		GUI.Label(rect, "SUPPORT:\nsupport@studio.example\nPlease don't forget to state your device name!", gs);	

		// The text band doubles as a button that opens a mail draft to the support address.
		if(GUI.Button(rect, "", gs)){
			Application.OpenURL("mailto:support@studio.example");
		}
	}

	/// <summary>
	/// Right-aligned in the bottom row, 40 height-scaled design pixels from the right edge, with
	/// the font as tall as the row. The alignment and size set here stay on the shared gs.
	/// </summary>
	private void DrawVersionInfo(){
		float versionFontSize = Y(45);
		Rect rect = new Rect(0, Screen.height - versionFontSize, Screen.width - X(40, true), versionFontSize);
		gs.alignment = TextAnchor.MiddleRight;
		gs.fontSize = (int)versionFontSize;
		GUI.Label(rect, gameManager.GetVersion(), gs);
	}
}
