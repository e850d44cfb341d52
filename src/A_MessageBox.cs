using UnityEngine;

/// <summary>
/// Tracks whether the box is shown now and whether it has ever been opened; the second flag is
/// never cleared, so Close does not reset it.
/// </summary>
public class A_MessageBox : MonoBehaviour {
	private bool bIsVisible = false;
	private bool bIsDisplayedYet = false;
	public Texture2D tBox;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ForceVisibility() {
		bIsVisible = true;
	}

	public bool IsVisibleNow() {
		return bIsVisible;
	}

	// Return true if visibility change was peroformed
	public bool Open(bool bOnlyIfItIsNew) {

		// If it was before displayed and we want to open it only if it wasn't displayed before
		if (bOnlyIfItIsNew && bIsDisplayedYet)
			return false;

		// Opening always marks the box as seen, so later calls with bOnlyIfItIsNew set are
		// refused.
		bIsVisible = true;
		bIsDisplayedYet = true;
		return true;
	}

	public void Draw() {
		// If it is not displayed now, stop drawing it
		if (!bIsVisible)
			return;

		// The texture is centred, with an invisible button over it that closes the box.
		Rect rect = new Rect((Screen.width - tBox.width) / 2f, (Screen.height - tBox.height) / 2f, tBox.width, tBox.height);
		GUI.DrawTexture(rect, tBox);
		if (GUI.Button(rect, ""))
			Close();
	}


	public void Close() {
		bIsVisible = false;
	}

}
