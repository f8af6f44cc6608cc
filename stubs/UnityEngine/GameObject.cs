// Stand-in for UnityEngine.GameObject: an object of the scene tree holding components.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool live;      // in the scene (not a template loaded by Resources)
		internal bool keep;      // DontDestroyOnLoad
		bool activeFlag = true;
		/// <summary>
		/// Tag is a plain field here, so any string is accepted; Unity throws when a tag that is
		/// not defined in the tag manager is assigned.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool live)
		{
			this.name = name;
			this.live = live;
			Add(new Transform());
			if (live) Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeFlag; } }
		public bool activeInHierarchy
		{
			get { Transform p = transform.parent; return activeFlag && (p == null || p.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeFlag == value) return;
			bool was = activeInHierarchy;
			activeFlag = value;
			if (was != activeInHierarchy) Engine.ActiveChanged(this, !was);
		}

		internal T Add<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = Add((Component)Activator.CreateInstance(type, true));
			if (live && activeInHierarchy) Engine.Wake(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (Component c in components) if (c.GetType().Name == type && !c.destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>() { return Collect<T>(false, true).ToArray(); }
		public T GetComponentInChildren<T>()
		{
			List<T> all = Collect<T>(true, false);
			return all.Count > 0 ? all[0] : default(T);
		}
		public T[] GetComponentsInChildren<T>() { return Collect<T>(true, false).ToArray(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return Collect<T>(true, includeInactive).ToArray(); }

		internal List<T> Collect<T>(bool children, bool includeInactive)
		{
			List<T> list = new List<T>();
			Collect(list, children, includeInactive || activeInHierarchy, includeInactive);
			return list;
		}
		void Collect<T>(List<T> list, bool children, bool here, bool includeInactive)
		{
			if (!here) return;
			foreach (Component c in components) if (c is T && !c.destroyed) list.Add((T)(object)c);
			if (children)
				foreach (Transform t in transform.children)
					t.gameObject.Collect(list, true, includeInactive || t.gameObject.activeSelf, includeInactive);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		/// <summary>
		/// A name that no MonoBehaviour on this object implements is skipped silently here, while
		/// Unity's default option requires a receiver and logs an error.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				MethodInfo m = Engine.FindMethod(c.GetType(), methodName);
				if (m == null) continue;
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length > 1) continue;
				object[] args = new object[ps.Length];
				if (ps.Length == 1) args[0] = Convert(value, ps[0].ParameterType);
				Engine.Call(c, m, args);
			}
		}
		static object Convert(object v, Type t)
		{
			if (v == null || t.IsInstanceOfType(v)) return v ?? (t.IsValueType ? Activator.CreateInstance(t) : null);
			if (v is string && t.IsEnum) return Enum.Parse(t, (string)v);
			if (v is string && t == typeof(GameObject)) return Find((string)v);
			return System.Convert.ChangeType(v, t, System.Globalization.CultureInfo.InvariantCulture);
		}

		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split('/');
			foreach (GameObject go in Engine.LiveObjects())
			{
				if (go.name != parts[0] || !go.activeInHierarchy) continue;
				if (parts.Length == 1) return go;
				Transform t = go.transform.Find(name.TrimStart('/').Substring(parts[0].Length + 1));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
		/// <summary>
		/// An undefined tag gives an empty array here, unlike Unity, which throws a UnityException.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in Engine.LiveObjects()) if (go.tag == tag && go.activeInHierarchy) list.Add(go);
			return list.ToArray();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	}
}
