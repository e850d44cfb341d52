// A stand-in for the Unity engine: scene objects, their components and transforms.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Unity overloads == so that a destroyed object equals null; this class does not, so a removed
	/// object stays non-null.
	/// </summary>
	public class Object {
		private string sName;
		public virtual string name { get { return sName; } set { sName = value; } }

		public static void Destroy(Object obj, float t = 0f) { Host.Destroy(obj, t); }
		public static void DestroyObject(Object obj, float t = 0f) { Host.Destroy(obj, t); }
		/// <summary>
		/// This stub ignores the rotation, while Unity applies it to the copy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Instantiate(original, position); }
		internal Object Copy() { return (Object)MemberwiseClone(); }
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;

		/// <summary>A new object stands in the scene, at the origin, until Host.MakePrefab takes it out.</summary>
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.scene.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new() {
			// Unity calls Awake on a new component at once; this stub never sends Awake, and Host
			// sends Start on the next frame.
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components)
				if (c is T) return (T)c;
			return null;
		}

		public static GameObject Find(string name) {
			foreach (GameObject go in Host.scene)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	/// <summary>Position is the world position; a child keeps its offset from its parent.</summary>
	public class Transform : Component {
		private Transform tParent;
		private Vector3 vLocal;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position {
			get { return tParent == null ? vLocal : tParent.position + vLocal; }
			set { vLocal = tParent == null ? value : value - tParent.position; }
		}

		public Transform parent {
			get { return tParent; }
			set {
				Vector3 v = position;
				if (tParent != null) tParent.children.Remove(this);
				tParent = value;
				if (value != null) value.children.Add(this);
				position = v;
			}
		}

		public void Translate(Vector3 translation) { position += translation; }
	}

	public class MonoBehaviour : Component {
		internal bool bStarted;

		public void Invoke(string methodName, float time) { Host.invokes.Add((this, methodName, Time.time + time)); }
		public static void print(object message) { Host.Print(message); }
	}
}
