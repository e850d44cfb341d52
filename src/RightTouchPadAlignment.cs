using UnityEngine;

public class RightTouchPadAlignment : MonoBehaviour {
	public GUITexture guiTexture;
	
	// Use this for initialization
	void Start () {
		
		Rect rct = guiTexture.pixelInset;
		
		// Right edge minus one and a half widths leaves half a width of margin on the right.
		rct.x = Screen.width - guiTexture.pixelInset.width*1.5f;
		guiTexture.pixelInset =rct;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
