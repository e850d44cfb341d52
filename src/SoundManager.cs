/*
 * Turns game audio on or off and saves the choice under the "SoundAvailable" preference, which
 * Start restores, treating a missing key as on.
 */
using UnityEngine;

public class SoundManager: MonoBehaviour
{
	public AudioListener audioListener ;
	public AudioClip acEnabled;
	public GameObject goMusic;
		
	public bool bEnabled = true ;
	
	
	
	public void PlaySound ( AudioClip ac , Vector3 pos = new Vector3() )
	{
		if ( bEnabled == false )	return;
		
		// A zero position counts as unset, so a clip requested exactly at the world origin plays
		// at this object instead.
		if (pos == new Vector3() ) pos = transform.position;
		
		AudioSource.PlayClipAtPoint( ac , pos ) ;
	}
	
	
	//======================
	public void Toggle () 
	{
		bEnabled = !bEnabled;
		if(  bEnabled ) 
		{
			Enable();
			// Restarts this object's own audio source, which Enable alone does not do.
			audio.Play();
		}
		else
		{
			Disable();
		}
	}
	
	public void Enable ()
	{
		audioListener.enabled = true;
		bEnabled = true;
		PlayerPrefs.SetInt("SoundAvailable" , 1);
		goMusic.SetActive ( true );
		
		print ("Sound enabled");
	}
	
	public void Disable ()
	{
		audioListener.enabled = false;
		bEnabled = false;
		PlayerPrefs.SetInt("SoundAvailable" , 0);
		goMusic.SetActive ( false );
	}
	
	//======================
	private void Start()
	{
		//Get Values from player prefs
	
		if ( PlayerPrefs.GetInt("SoundAvailable" , 1) == 1 ) 
		{
			Enable();
		}else
		{
			Disable();
		}
		
	}
	
	
	
	
	
	private void Update()
	{
	}
}
