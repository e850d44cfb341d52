using UnityEngine;

/// <summary>
/// The HUD layer, drawn by GUIManager during play.
/// </summary>
public class MW_GUI : MonoBehaviour {
	public A_MessageBoxManager messageBoxManager;

	public void Draw(){
		messageBoxManager.DrawCurrent();
	}
}
