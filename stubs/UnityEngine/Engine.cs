// The engine's control surface for the host and tests, and the frame loop that runs the scripts in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Action<string> SceneBuilder;
		public static string ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");

		internal class Timer { public MonoBehaviour owner; public string method; public float at; }
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Timer> invokes = new List<Timer>();
		static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static Dictionary<long, Collider[]> touching = new Dictionary<long, Collider[]>();
		internal static string pendingLevel;
		static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
		static Touch? nextTouch;
		static Vector2 lastTouch;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static void Reset()
		{
			foreach (GameObject go in objects) MarkDestroyed(go);
			objects.Clear(); coroutines.Clear(); invokes.Clear(); doomed.Clear(); touching.Clear();
			Time.scaled = Time.real = Time.fixedTime = 0f; Time.frame = 0; Time.timeScale = 1f;
			Input.keys.Clear(); Input.current = new Touch[0]; Input.mouse = Vector3.zero; nextKeys.Clear(); nextTouch = null;
			pendingLevel = null;
			PlayerPrefs.Drop();
			Resources.cache.Clear();
			Application.loadedLevelName = "";
			AudioListener.pause = false; AudioListener.volume = 1f;
		}

		public static void LoadLevelNow(string name)
		{
			pendingLevel = null;
			foreach (GameObject go in Roots()) if (!go.keep) DestroyNow(go);
			objects.RemoveAll(o => o.destroyed);
			Application.loadedLevelName = name;
			if (SceneBuilder != null) SceneBuilder(name);
		}

		public static void PressKey(KeyCode k) { nextKeys.Add(k); }
		public static void SetTouch(TouchPhase phase, Vector2 position) { nextTouch = new Touch { phase = phase, position = position }; }
		public static void SetMousePosition(Vector3 p) { Input.mouse = p; }
		public static void SendFocus(bool focus) { foreach (MonoBehaviour mb in Behaviours(true)) Message(mb, "OnApplicationFocus", focus); }
		public static void SendQuit() { foreach (MonoBehaviour mb in Behaviours(false)) Message(mb, "OnApplicationQuit"); }

		public static List<GameObject> Roots()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in objects) if (!go.destroyed && go.transform.parent == null) list.Add(go);
			return list;
		}

		public static void Frame()
		{
			Time.frame++;
			Time.real += Time.step;
			Time.scaled += Time.deltaTime;
			Input.keys.Clear(); Input.keys.UnionWith(nextKeys); nextKeys.Clear();
			Input.current = new Touch[0];
			if (nextTouch.HasValue)
			{
				Touch t = nextTouch.Value;
				t.deltaPosition = t.phase == TouchPhase.Began ? Vector2.zero : t.position - lastTouch;
				lastTouch = t.position;
				Input.current = new[] { t };
				Input.mouse = t.position;
				nextTouch = null;
			}

			StartNew();
			// Scripts run in hierarchy order, depth first from the roots, and each object's
			// components run in list order. Unity sets no order between scripts unless one is
			// configured.
			foreach (MonoBehaviour mb in Behaviours(true))
				if (mb.enabled && mb.started && Running(mb)) Message(mb, "Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && c.lastFrame != Time.frame && Ready(c)) Step(c);
			coroutines.RemoveAll(c => c.done);
			foreach (Timer t in invokes.ToArray())
				if (t.at <= Time.time && invokes.Remove(t) && !t.owner.destroyed)
				{
					MethodInfo m = FindMethod(t.owner.GetType(), t.method);
					if (m == null) Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
					else Call(t.owner, m, new object[0]);
				}
			StartNew();   // what this frame created starts before the physics step reaches it, as in Unity
			// as in Unity, as many fixed physics steps as the frame's scaled time holds (none while time is frozen)
			for (; Time.fixedTime + Time.fixedStep <= Time.scaled; Time.fixedTime += Time.fixedStep) { Physics3D(); DestroyDue(); }
			foreach (MonoBehaviour mb in Behaviours(true))
				if (mb.enabled && mb.started && Running(mb)) Message(mb, "LateUpdate");
			DestroyDue();
			if (pendingLevel != null) LoadLevelNow(pendingLevel);
		}

		static void DestroyDue()
		{
			List<KeyValuePair<Object, float>> due = doomed.FindAll(d => d.Value <= Time.time);
			doomed.RemoveAll(d => d.Value <= Time.time);
			foreach (KeyValuePair<Object, float> d in due) DestroyNow(d.Key);
			objects.RemoveAll(o => o.destroyed);
		}

		static void StartNew()
		{
			foreach (MonoBehaviour mb in Behaviours(true))
				if (mb.enabled && !mb.started && mb.awoken && Running(mb)) { mb.started = true; Message(mb, "Start"); }
		}

		static bool Running(MonoBehaviour mb) { return !mb.destroyed && mb.gameObject.activeInHierarchy; }

		// Every object of the scene, depth first from the roots.
		internal static List<GameObject> LiveObjects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject root in Roots()) AddTree(root.transform, list);
			return list;
		}
		static void AddTree(Transform t, List<GameObject> list)
		{
			if (t.gameObject.destroyed) return;
			list.Add(t.gameObject);
			foreach (Transform c in t.children) AddTree(c, list);
		}
		static List<MonoBehaviour> Behaviours(bool activeOnly)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in LiveObjects())
				if (!activeOnly || go.activeInHierarchy)
					foreach (Component c in go.components) if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}
		internal static List<Collider> ActiveColliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in LiveObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components) if (c is Collider && ((Collider)c).enabled && !c.destroyed) list.Add((Collider)c);
			return list;
		}

		// Life cycle ---------------------------------------------------------------------------
		internal static void Wake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.awoken) return;
			mb.awoken = true;
			Message(mb, "Awake");
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Message(mb, "OnEnable");
		}
		internal static void WakeTree(GameObject go)
		{
			if (!go.activeInHierarchy || !go.live) return;
			foreach (Component c in go.components.ToArray()) Wake(c);
			foreach (Transform t in go.transform.children.ToArray()) WakeTree(t.gameObject);
		}
		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (!go.live) return;
			if (nowActive) { WakeOrEnable(go); return; }
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || !mb.awoken) continue;
				if (mb.enabled) Message(mb, "OnDisable");
				foreach (Coroutine co in coroutines) if (co.owner == mb) co.done = true;
			}
			foreach (Transform t in go.transform.children.ToArray()) if (t.gameObject.activeSelf) ActiveChanged(t.gameObject, false);
		}
		static void WakeOrEnable(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null) continue;
				if (!mb.awoken) Wake(mb);
				else if (mb.enabled) Message(mb, "OnEnable");
			}
			foreach (Transform t in go.transform.children.ToArray()) if (t.gameObject.activeSelf) WakeOrEnable(t.gameObject);
		}

		internal static void DestroyLater(Object obj, float t)
		{
			GameObject go = obj is Component ? ((Component)obj).gameObject : obj as GameObject;
			if (go != null && !go.live) Debug.LogError("Destroying assets is not permitted to avoid data loss.");
			else if (obj != null) doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}
		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.live && go.activeInHierarchy) ActiveChanged(go, false);
				SendDestroy(go);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				MarkDestroyed(go);
				return;
			}
			Component c = obj as Component;
			if (c is MonoBehaviour && ((MonoBehaviour)c).awoken)
			{
				if (((MonoBehaviour)c).enabled && c.gameObject.activeInHierarchy) Message(c, "OnDisable");
				Message(c, "OnDestroy");
			}
			if (c != null && !(c is Transform)) { c.gameObject.components.Remove(c); Forget(c); }
			obj.destroyed = true;
		}
		static void SendDestroy(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Message(c, "OnDestroy");
			foreach (Transform t in go.transform.children.ToArray()) SendDestroy(t.gameObject);
		}
		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) { c.destroyed = true; Forget(c); }
			foreach (Transform t in go.transform.children) MarkDestroyed(t.gameObject);
		}
		static void Forget(Component c)
		{
			foreach (Coroutine co in coroutines) if (co.owner == c) co.done = true;
			invokes.RemoveAll(t => t.owner == c);
		}

		// Calls ------------------------------------------------------------------------------
		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo x in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethod) { m = x; break; }
			methods[key] = m;
			return m;
		}
		internal static void Message(Component c, string name, params object[] args)
		{
			MethodInfo m = FindMethod(c.GetType(), name);
			if (m != null) Call(c, m, m.GetParameters().Length == args.Length ? args : new object[m.GetParameters().Length]);
		}
		// Like Unity, an exception in a script is printed and the frame goes on; a method that is a coroutine is started as one.
		internal static void Call(Component target, MethodInfo m, object[] args)
		{
			try
			{
				IEnumerator e = m.Invoke(target, args) as IEnumerator;
				if (e != null && target is MonoBehaviour) ((MonoBehaviour)target).StartCoroutine(e);
			}
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
		}

		// Coroutines -------------------------------------------------------------------------
		static bool Ready(Coroutine c)
		{
			if (c.wait is float) return Time.time >= (float)c.wait;
			if (c.wait is Coroutine) return ((Coroutine)c.wait).done;
			return true;
		}
		internal static void Step(Coroutine c)
		{
			c.lastFrame = Time.frame;
			while (c.stack.Count > 0 && !c.done)
			{
				IEnumerator e = c.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); c.done = true; return; }
				if (!more) { c.stack.Pop(); continue; }
				object y = e.Current;
				if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
				c.wait = y is WaitForSeconds ? (object)(Time.time + ((WaitForSeconds)y).seconds) : y as Coroutine;
				return;
			}
			c.done = true;
			foreach (Coroutine w in coroutines.ToArray()) if (w.wait == c && !w.done) Step(w);
		}

		// Physics ----------------------------------------------------------------------------
		static void Physics3D()
		{
			foreach (GameObject go in LiveObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray()) if (c is Rigidbody) ((Rigidbody)c).Step(Time.fixedStep);
			List<Collider> all = ActiveColliders();
			Dictionary<long, Collider[]> now = new Dictionary<long, Collider[]>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					// Only pairs with at least one trigger are tracked, and no OnCollision message
					// is sent anywhere, where Unity also reports contacts between two solid
					// colliders.
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Physics.Overlap(a, b))
						now[((long)a.id << 32) | (uint)b.id] = new[] { a, b };
				}
			foreach (KeyValuePair<long, Collider[]> p in now)
				Trigger(p.Value, touching.ContainsKey(p.Key) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (KeyValuePair<long, Collider[]> p in touching)
				if (!now.ContainsKey(p.Key) && !p.Value[0].destroyed && !p.Value[1].destroyed) Trigger(p.Value, "OnTriggerExit");
			touching = now;
		}
		static void Trigger(Collider[] pair, string message)
		{
			for (int k = 0; k < 2; k++)
			{
				Collider self = pair[k], other = pair[1 - k];
				if (self.destroyed || other.destroyed) continue;
				// Each side's message goes only to the components on that collider's own object,
				// while Unity also sends it to the object of the Rigidbody the collider is
				// attached to.
				foreach (Component c in self.gameObject.components.ToArray())
					if (c is MonoBehaviour && !c.destroyed) Message(c, message, other);
			}
		}
	}
}
