using UnityEngine;

public class Bullet : MonoBehaviour {
	public Vector3 vDir;
	public float fSpeed;
	public GameManager gm;
	public AudioClip[] audios;

	private bool bInactive = false;


	// Use this for initialization
	void Start () {
		// Picks a random clip; audios must hold at least one entry or indexing fails.
		gm.soundManager.PlaySound(audios[Random.Range(0, audios.Length)], transform.position);
	}

	public void Init(Vector3 _vDir, GameManager _gm) {
		vDir = _vDir;
		gm = _gm;
		// Bullets live 0.4 seconds at most, even if they hit nothing.
		Invoke("SetAsInactive", 0.4f);

	}

	public void SetAsInactive() {
		// Stops FixedUpdate movement and OnCollisionStay work at once, before the delayed destroy
		// runs.
		bInactive = true;
		// makes it invisible
		renderer.enabled = false;
		
		// Destroy super fast to prevent it from being potentially "live" for one more frame
		DestroyObject(gameObject, 0.01f);
	}

	void OnCollisionEnter(Collision collision) {
        // One collision can hold several contacts with the same NPC; the first one that hits counts.
        foreach (ContactPoint contact in collision.contacts) {
			// Kill bad guys
			if (contact.otherCollider.transform.name == NPC.sColliderNameEvil) {
				Transform coll = contact.otherCollider.transform;
				// The named collider must be a direct child of the object carrying NPC.
				NPC n = coll.parent.GetComponent<NPC>();
				gm.ReportBadGuyDeath(n);
				n.Die();

				// Now, make it inactive since it has hit (and destroyed?)
				// a solid object
				SetAsInactive();
				break;

			}
			// Kill good guys
			if (contact.otherCollider.transform.name == NPC.sColliderNameGood) {
				Transform coll = contact.otherCollider.transform;
				NPC n = coll.parent.GetComponent<NPC>();
				gm.ReportGoodGuyDeath(n);
				n.DiePeacefully();

				// Now, make it inactive since it has hit (and destroyed?)
				// a solid object
				SetAsInactive();
				break;
			}
        }
	}

	void OnCollisionStay(Collision collisionInfo) {
		if (bInactive)
			return;

        foreach(ContactPoint contact in collisionInfo.contacts) {
        }
	}

	void FixedUpdate() {
		if (bInactive)
			return;

		// Step scales with fixedDeltaTime, so speed is fSpeed units per second along vDir.
		transform.position += vDir * fSpeed * Time.fixedDeltaTime;
	}
}
