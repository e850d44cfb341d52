using UnityEngine;

/// <summary>
/// Square touch pad pinned to the bottom-left corner, side = screen width * fLengthScreenRatio
/// (e.g. 1080 px * 0.1 = 108 px).
/// </summary>
public class MW_JoystickPad : MonoBehaviour
{
    public Texture2D tPad ;
    public GUIStyle gs ;
    public GUIContent gcPad;
	private Rect rectButton ;
	public Player player;
	public float fLengthScreenRatio = 0.1f;
	public bool bEnabled = true;

void Start()
{

	float fLength = Screen.width * (fLengthScreenRatio) ;
	rectButton = new Rect( 0f ,  Screen.height - fLength  , fLength, fLength ) ;
	
}

/// <summary>
/// Takes a point in Input coordinates; always false while the pad is disabled.
/// </summary>
public bool IsClickPositionOnHere ( Vector2 vClickPos )
{
	//Flip Y Cause Unity Y screen is bottom To top and Input Y is top to Bottom
	vClickPos.y = Screen.height - vClickPos.y ;
	
	print( "I am checking cClickPos " + vClickPos ) ;
	print( "rectButton is " + rectButton ) ;
	print( "I will return " + rectButton.Contains( vClickPos ) ) ;
	return  bEnabled  &&  rectButton.Contains( vClickPos ) ;
}

/// <summary>
/// Direction is in GUI space (Y down); negating Y turns it back to Y up before Move.
/// </summary>
private void AttemptToMovePlayer ( Vector2 vDir )
{
	//Flip Y 
	vDir.y *= -1f;
	print( vDir );
	
	
	player.Move( vDir ) ;
	
}

/// <summary>
/// OnGUI can run several times per frame (layout, repaint), so Move may be called more than once
/// per frame.
/// </summary>
void OnGUI()
{
	//Draw Pad
	
	if ( !bEnabled  )	return ;
	
	
	//Visual pad
	float fLength = Screen.width * (fLengthScreenRatio) ;
	
	
	//Retreat rectButton IN CASE SCREEN is resize
	rectButton = new Rect( 0f ,  Screen.height - fLength  , fLength, fLength ) ;
	
	GUI.DrawTexture( rectButton , tPad) ;
	
	
	Vector2 vDir;
	Vector2 vClickPos;
	// Mouse is read only when there are no touches, so a touch always wins over the mouse.
	if ( Input.touchCount > 0 )
	{
		
		// Every touch inside the pad calls Move, so two fingers on it move the player twice in one
		// event.
		foreach ( Touch tapTouch in Input.touches )
		{
			vClickPos = tapTouch.position;
			
			
			//Flip Y Cause Unity Y screen is bottom To top and Input Y is top to Bottom
			vClickPos.y = Screen.height - vClickPos.y ;
			
			if (  rectButton.Contains( vClickPos )  )
			{
				// Offset from pad centre divided by side length, so each axis lies in -0.5..0.5
				// inside the pad.
				vDir = new Vector2( vClickPos.x - rectButton.center.x , vClickPos.y - rectButton.center.y ) ;
				vDir /= fLength ;
				AttemptToMovePlayer ( vDir ) ;
			}
		}
		
	}else if ( Input.GetMouseButton( 0 ) )
	{
			vClickPos =  Input.mousePosition ;
			
			//Flip Y Cause Unity Y screen is bottom To top and Input Y is top to Bottom
			vClickPos.y = Screen.height - vClickPos.y ;
			
			if (  rectButton.Contains( vClickPos )  )
			{
				vDir = new Vector2( vClickPos.x - rectButton.center.x , vClickPos.y - rectButton.center.y ) ;
				vDir /= fLength ;
				AttemptToMovePlayer ( vDir ) ;
			}
	}
	
	
	
}
	
}
