/*
 * Each frame, destroys this object once the player comes within about 0.71 units, a squared
 * distance under 0.5.
 */
using UnityEngine;

public class Powerup: MonoBehaviour
{
	public Player player;
	public GameManager gm;

    private void Start() {
    }

	private void CheckIfPlayerGotUs (float fSqrDistance)  
	{
		Vector3 vDiff = transform.position - player.transform.position;
		if ( vDiff.sqrMagnitude < fSqrDistance ) 
		{
			Destroy ( gameObject);
		}
	}
	
	private void Update()
	{
		CheckIfPlayerGotUs(0.5f);
	}
}
