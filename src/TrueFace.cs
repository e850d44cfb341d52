/*
 * Shows or hides a sprite that is set to either the good or the evil version, with a one-way latch
 * that blocks every later Show.
 */
using UnityEngine;

public class TrueFace: MonoBehaviour
{
	public SpriteRenderer  spriteRenderer ;
	public Sprite  spriteGood;
	public Sprite  spriteEvil;
	
	bool bNeverShowAgain = false;
	
	public bool bIsHidden = true ;
	
	public void HideAndNeverShowAgain ()
	{
		bNeverShowAgain = true ;
		Hide();
	}
	
	public void Hide ()
	{
		spriteRenderer.enabled = false ;
		bIsHidden = true;
	}
	
	public void Show ()
	{
		// Once the latch is set, this returns early and bIsHidden stays true.
		if ( bNeverShowAgain == true )	return;
		
		spriteRenderer.enabled = true;
		bIsHidden = false;
		
		
	}
	
	public void SetIfGoodOrBad ( bool bIsGood )
	{
		spriteRenderer.sprite = bIsGood ? spriteGood : spriteEvil ;
	}

	// Use this for initialization
	void Start ()
	{
	}

    /// <summary>
    /// Hides like Hide but leaves the latch unset, so Show still works later.
    /// </summary>
    public void SetHidden() {
        Hide();
    }
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
