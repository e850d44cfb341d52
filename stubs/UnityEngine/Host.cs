// A stand-in for the Unity engine: its frame loop, messages, Invoke, Destroy, Instantiate and box physics,
// driven by a host program in place of the Unity player.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		/// <summary>Where printed lines and device output go.</summary>
		public static TextWriter Output = Console.Out;
		/// <summary>Builds the scene; Application.LoadLevel calls it again at the end of the frame.</summary>
		public static Action Loader;
		public static bool quitRequested;
		/// <summary>The objects in the scene; prefabs are kept out of it.</summary>
		public static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static int levelToLoad = -1;
		private static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
		private static readonly HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
		private const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static void Print(object message) { Output.WriteLine(message); }

		/// <summary>Empties the scene and sets time, input and the platform back as at start-up.</summary>
		public static void Reset() {
			scene.Clear(); invokes.Clear(); destroys.Clear(); overlaps.Clear(); GUI.calls.Clear();
			Input.keysDown.Clear(); Input.keysHeld.Clear(); Input.touchList.Clear();
			Input.mouseButtonDown = Input.mouseButtonHeld = quitRequested = false;
			Time.time = Time.realtimeSinceStartup = 0f;
			Time.timeScale = 1f;
			levelToLoad = -1;
			Application.platform = RuntimePlatform.LinuxPlayer;
			TouchScreenKeyboard.current = null;
		}

		/// <summary>Takes an object tree out of the scene, to be copied by Instantiate.</summary>
		public static void MakePrefab(GameObject go) {
			scene.Remove(go);
			foreach (Transform t in go.transform.children) MakePrefab(t.gameObject);
		}

		/// <summary>Runs one frame of 1/60 s.</summary>
		public static void Frame() {
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += 1f / 60f;
			foreach (MonoBehaviour b in Behaviours())
				if (!b.bStarted) { b.bStarted = true; Send(b, "Start"); }
			if (Time.timeScale > 0f) {
				Broadcast("FixedUpdate");
				Physics();
			}
			Broadcast("Update");
			foreach (var i in invokes.Where(i => i.time <= Time.time).ToList()) {
				invokes.Remove(i);
				if (i.behaviour.gameObject.activeInHierarchy && scene.Contains(i.behaviour.gameObject)) Send(i.behaviour, i.method);
			}
			GUI.calls.Clear();
			GUI.clickUsed = false;
			Broadcast("OnGUI");
			foreach (var d in destroys.Where(d => d.time <= Time.time).ToList()) {
				destroys.Remove(d);
				Remove(d.obj);
			}
			Input.mouseButtonDown = false;
			Input.keysDown.Clear();
			if (levelToLoad >= 0) {
				levelToLoad = -1;
				scene.Clear(); invokes.Clear(); destroys.Clear(); overlaps.Clear();
				Loader();
			}
		}

		internal static void Destroy(Object obj, float t) { destroys.Add((obj, Time.time + t)); }

		private static void Remove(Object obj) {
			GameObject go = (GameObject)obj;
			if (go.transform.parent != null) go.transform.parent = null;
			foreach (GameObject g in Tree(go)) {
				scene.Remove(g);
				overlaps.RemoveWhere(p => p.Item1.gameObject == g || p.Item2.gameObject == g);
			}
		}

		private static List<GameObject> Tree(GameObject go) {
			List<GameObject> list = new List<GameObject> { go };
			foreach (Transform t in go.transform.children) list.AddRange(Tree(t.gameObject));
			return list;
		}

		private static List<MonoBehaviour> Behaviours() {
			return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		}

		private static void Broadcast(string sMethod) {
			foreach (MonoBehaviour b in Behaviours())
				if (b.gameObject.activeInHierarchy) Send(b, sMethod);
		}

		/// <summary>Calls a message method by name, private ones too; an exception is printed and the frame goes on.</summary>
		private static void Send(MonoBehaviour b, string sMethod, object arg = null) {
			MethodInfo m = b.GetType().GetMethod(sMethod, All);
			if (m == null) return;
			try {
				m.Invoke(b, arg == null ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				Print(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + b.GetType().Name + "." + sMethod + ")");
			}
		}

		/// <summary>Sends enter and exit messages for the pairs of boxes that start or stop overlapping.</summary>
		private static void Physics() {
			List<Collider> cs = scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>().ToList();
			for (int i = 0; i < cs.Count; i++) {
				for (int j = i + 1; j < cs.Count; j++) {
					Collider a = cs[i], b = cs[j];
					Vector3 d = a.transform.position - b.transform.position, s = (a.size + b.size) * 0.5f;
					bool bNow = Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
					if (bNow == overlaps.Contains((a, b))) continue;
					bool bTrigger = a.isTrigger || b.isTrigger;
					if (bNow) {
						overlaps.Add((a, b));
						if (bTrigger) { Tell(a, "OnTriggerEnter", b); Tell(b, "OnTriggerEnter", a); }
						else { Tell(a, "OnCollisionEnter", new Collision(b)); Tell(b, "OnCollisionEnter", new Collision(a)); }
					} else {
						overlaps.Remove((a, b));
						if (bTrigger) { Tell(a, "OnTriggerExit", b); Tell(b, "OnTriggerExit", a); }
					}
				}
			}
		}

		private static void Tell(Collider c, string sMethod, object arg) {
			foreach (MonoBehaviour b in c.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(b, sMethod, arg);
		}

		/// <summary>Copies the original's object tree into the scene and points the copies' references inside the tree at the copies.</summary>
		internal static Object Instantiate(Object original, Vector3 position) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject go = Clone(original is Component c ? c.gameObject : (GameObject)original, null, map);
			go.name += "(Clone)";
			foreach (Component copy in map.Values.OfType<Component>())
				for (Type t = copy.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(All | BindingFlags.DeclaredOnly))
						if (f.GetValue(copy) is Object o && map.TryGetValue(o, out Object to)) f.SetValue(copy, to);
			go.transform.position = position;
			return map[original];
		}

		private static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map) {
			GameObject go = new GameObject(src.name);
			go.SetActive(src.activeSelf);
			go.transform.parent = parent;
			go.transform.position = src.transform.position;
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src.components) {
				if (c is Transform) continue;
				Component copy = (Component)c.Copy();
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform t in src.transform.children) Clone(t.gameObject, go.transform, map);
			return go;
		}
	}
}
