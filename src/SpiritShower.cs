/*
 * While marked good, pulses the light's brightness and moves the light along z at two units per
 * second.
 */
using UnityEngine;

public class SpiritShower: MonoBehaviour
{
	public Animator animator;
	public  new Light light;
	
	private float fTimeSinceCreation;
	public bool bIsGood = false;

    private void Start() {
        animator = transform.GetComponent<Animator>();
    }
	
	private void Update()
	{
		if ( bIsGood == false )	return;
		
		// The sine repeats every two seconds, peaking at 0.4 at half a second; the clamp holds the
		// light at zero during the negative second half.
		light.intensity = Mathf.Clamp(0.4f * Mathf.Sin ( fTimeSinceCreation * Mathf.PI) , 0f , 1f);
		fTimeSinceCreation += Time.deltaTime;
		 
		light.transform.position += new Vector3(0 , 0 , Time.deltaTime * 2f );
	}
}
