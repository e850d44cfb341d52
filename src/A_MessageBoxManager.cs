using UnityEngine;

// A_MessageBoxManager
public class A_MessageBoxManager : MonoBehaviour {
	public enum MessageBoxIDs {
		MB_DEBUG,
	};
	
	private int iIsDebug;	

	public A_MessageBox mbCurrent;

	private MessageBoxIDs currentID;

	public A_MessageBox mbDebugTest;

	private bool bEnabled = true;

	// Use this for initialization
	void Start () {

		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Every ID maps to mbDebugTest, since MB_DEBUG is the only ID.
	/// </summary>
	public A_MessageBox GetMessageBoxByID(MessageBoxIDs id) {
		return mbDebugTest;
	}

	public void OpenMessageBox(MessageBoxIDs messageBoxID, bool bOnlyIfItIsNew) {
		// Don't allow to open messagebox if disabled
		if (!bEnabled)
			return;

		// Kept so a refused Open leaves the previous box current instead of one that is not
		// showing.
		A_MessageBox lastmb = mbCurrent;

		// Get messagebox to open
		mbCurrent = GetMessageBoxByID(messageBoxID);

		// Try to open it
		if (mbCurrent.Open(bOnlyIfItIsNew))
			currentID = messageBoxID;
		else {// Otherwise revert back
			mbCurrent = lastmb;
		}

	}

	// Draw currently displayed messagebox (to be called in OnGUI)
	public void DrawCurrent() {
		if (!bEnabled)
			return;

		// With iIsDebug at 1 the debug box is drawn and forced visible every call, skipping
		// mbCurrent and Open's rules.
		if (iIsDebug == 1) {
			mbDebugTest.Draw();
			mbDebugTest.ForceVisibility();
		} else {
			// mbCurrent must be assigned before any DrawCurrent call outside debug mode.
			mbCurrent.Draw();
		}
	}

	public void Disable() {
		bEnabled = false;
	}

	public void Enable() {
		bEnabled = true;
	}

	public bool IsEnabled() {
		return bEnabled;
	}

	public void SetEnabled(bool _bIsEnabled) {
		if (_bIsEnabled)
		   Enable();
		else
			Disable();
	}


	public void Switch() {
		if (bEnabled)
		  Disable();
		else
		  Enable();
	}

}
