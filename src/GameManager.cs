using UnityEngine;

public class GameManager : MonoBehaviour {
	public SoundManager soundManager;
	public HighscoreManager highscoreManager;
	public GUIManager guiManager;
	public FlyingScoreText flyingScoreText;

	public int score;
	// Added for an evil kill, taken away for a good one.
	public int iPoints = 10;
	public string sPlayerName;
	public bool bGameHasStarted;
	public string sVersion = "1.0";

	void Start () {
		sPlayerName = PlayerPrefs.GetString("PlayerName", "");
	}

	public bool IsMobile(){
		return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
	}

	public string GetVersion(){
		return sVersion;
	}

	public void ToggleSound(){
		soundManager.Toggle();
	}

	public void ReportBadGuyDeath(NPC npc){
		AddScore(iPoints, npc);
	}

	/// <summary>
	/// Killing a good guy ends the round: time stops and name entry opens for the hi-score.
	/// </summary>
	public void ReportGoodGuyDeath(NPC npc){
		AddScore(-iPoints, npc);
		bGameHasStarted = false;
		guiManager.showHUD = false;
		Time.timeScale = 0;
		guiManager.OpenKeyboard();
	}

	private void AddScore(int iChange, NPC npc){
		score += iChange;
		FlyingScoreText text = (FlyingScoreText) Instantiate(flyingScoreText, npc.transform.position, Quaternion.identity);
		text.Set(iChange);
	}
}
