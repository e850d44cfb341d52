using UnityEngine;

public class Player : MonoBehaviour {
	// Set by the walls while the player overlaps them: no moving that way.
	public bool leftBan, rightBan, upBan, downBan;
	public float fSpeed = 5f;
	public Bullet bullet;
	public GameManager gm;
	public MW_JoystickPad joystickPad;

	/// <summary>
	/// Moves in the x-y plane by vDir times the speed per second.
	/// </summary>
	public void Move(Vector2 vDir){
		if((leftBan && vDir.x < 0) || (rightBan && vDir.x > 0)){
			vDir.x = 0;
		}
		if((downBan && vDir.y < 0) || (upBan && vDir.y > 0)){
			vDir.y = 0;
		}
		transform.position += new Vector3(vDir.x, vDir.y, 0) * fSpeed * Time.deltaTime;
	}

	/// <summary>
	/// During play a click off the pad fires a bullet toward the clicked point.
	/// </summary>
	void Update(){
		if(!gm.bGameHasStarted || Time.timeScale == 0 || !Input.GetMouseButtonDown(0)){
			return;
		}
		if(joystickPad.IsClickPositionOnHere(Input.mousePosition)){
			return;
		}
		Vector3 vTarget = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		vTarget.z = 0;
		Bullet b = (Bullet) Instantiate(bullet, transform.position, Quaternion.identity);
		b.Init((vTarget - transform.position).normalized, gm);
	}
}
