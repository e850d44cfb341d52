using UnityEngine;

/// <summary>
/// The NPC's collider is a direct child named after what it is, so a bullet can tell good from evil.
/// </summary>
public class NPC : MonoBehaviour {
	public const string sColliderNameEvil = "EvilCollider";
	public const string sColliderNameGood = "GoodCollider";

	public void Die(){
		Destroy(gameObject);
	}

	public void DiePeacefully(){
		Destroy(gameObject);
	}
}
