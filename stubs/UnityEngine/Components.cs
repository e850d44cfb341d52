// A stand-in for the Unity engine: the plain data components and assets, the camera, sound and box colliders.
namespace UnityEngine {
	public class Texture2D : Object {
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class Sprite : Object { }
	public class Material { public Color color; }
	public class Font : Object { public Material material; }
	public class AudioClip : Object { }
	public class Renderer : Component { public bool enabled = true; }
	public class SpriteRenderer : Renderer { public Sprite sprite; }
	public class TextMesh : Component { public string text = ""; public Color color = Color.white; }
	public class Light : Component { public float intensity = 1f; }
	public class Animator : Component { }
	public class GUITexture : Component { public Rect pixelInset; }
	public class AudioListener : Component { public bool enabled = true; }

	/// <summary>Sounds are printed, with the clip's name and the point.</summary>
	public class AudioSource : Component {
		public AudioClip clip;
		public void Play() { Host.Print("sound " + clip.name + " at " + transform.position); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Host.Print("sound " + clip.name + " at " + position); }
	}

	/// <summary>A box of the given size around its transform.</summary>
	public class Collider : Component {
		public bool isTrigger;
		public Vector3 size = new Vector3(1f, 1f, 1f);
	}
	public struct ContactPoint { public Collider otherCollider; }
	public class Collision {
		public ContactPoint[] contacts;
		public Collision(Collider other) { contacts = new[] { new ContactPoint { otherCollider = other } }; }
	}

	/// <summary>An orthographic camera: orthographicSize is half the screen's height in world units.</summary>
	public class Camera : Component {
		public float orthographicSize = 5f;

		public static Camera main {
			get {
				foreach (GameObject go in Host.scene) {
					Camera c = go.GetComponent<Camera>();
					if (c != null && go.activeInHierarchy) return c;
				}
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float fUnit = orthographicSize * 2f / Screen.height;
			return transform.position + new Vector3((position.x - Screen.width / 2f) * fUnit, (position.y - Screen.height / 2f) * fUnit, position.z);
		}
	}
}
