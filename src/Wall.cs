/*
 * Sets one of the entering collider's Player movement bans while it is inside this trigger and
 * clears it on exit, with banId choosing left, right, up or down.
 */
using UnityEngine;

public class Wall :MonoBehaviour
{
	public int banId = -1;
	
	
    private void Start() 
	{
		
	}
	
	private void OnTriggerEnter ( Collider protagonist ) 
	{
		print ( protagonist.name );
		// A banId of -1, or any value outside 0 to 3, matches no case, so the wall changes
		// nothing.
		switch ( banId ) 
		{
			case 0 : 	protagonist.GetComponent<Player>().leftBan 	= true ;	break ;
			case 1 : 	protagonist.GetComponent<Player>().rightBan 	= true ;	break ;
			case 2 : 	protagonist.GetComponent<Player>().upBan 	= true ;	break ;
			case 3 : 	protagonist.GetComponent<Player>().downBan 	= true ;	break ;
		}
	}
	
	private void OnTriggerExit ( Collider protagonist ) 
	{
		switch ( banId ) 
		{
			case 0 : 	protagonist.GetComponent<Player>().leftBan 	= false ;	break ;
			case 1 : 	protagonist.GetComponent<Player>().rightBan 	= false ;	break ;
			case 2 : 	protagonist.GetComponent<Player>().upBan 	= false ;	break ;
			case 3 : 	protagonist.GetComponent<Player>().downBan 	= false ;	break ;
		}
	}
	
    private void Update() {
		
	}
}
