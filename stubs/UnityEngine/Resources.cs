// Stand-in for UnityEngine.Resources and TextAsset: reads the plain XML prefabs and text files under Engine.ResourcesRoot.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly string content;
		internal TextAsset(string name, string text) { this.name = name; content = text; }
		public string text { get { return content; } }
		public override string ToString() { return content; }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
		/// <summary>
		/// Loads by path alone and then checks the type, so only the first file found (.prefab,
		/// then .xml, then .txt) can be returned. Unity's Load with a type returns the asset of
		/// that type.
		/// </summary>
		public static Object Load(string path, Type type) { Object o = Load(path); return type.IsInstanceOfType(o) ? o : null; }
		public static Object Load(string path)
		{
			Object o;
			if (cache.TryGetValue(path, out o)) return o;
			string file = Path.Combine(Engine.ResourcesRoot, path);
			string name = Path.GetFileName(path);
			if (File.Exists(file + ".prefab")) o = ReadPrefab(file + ".prefab");
			else if (File.Exists(file + ".xml")) o = new TextAsset(name, File.ReadAllText(file + ".xml"));
			else if (File.Exists(file + ".txt")) o = new TextAsset(name, File.ReadAllText(file + ".txt"));
			if (o != null) cache[path] = o;
			return o;
		}

		// A template: in no scene, runs nothing until it is instantiated.
		static GameObject ReadPrefab(string file)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			List<KeyValuePair<Component, XmlAttribute>> refs = new List<KeyValuePair<Component, XmlAttribute>>();
			GameObject root = ReadObject(doc.DocumentElement, null, refs);
			foreach (KeyValuePair<Component, XmlAttribute> r in refs)
			{
				MemberInfo m = Member(r.Key.GetType(), r.Value.Name);
				Type t = MemberType(m);
				GameObject target = FindByName(root.transform, r.Value.Value);
				if (target == null) throw new Exception(file + ": no object named " + r.Value.Value);
				SetMember(r.Key, m, t == typeof(GameObject) ? (object)target : target.GetComponent(t));
			}
			return root;
		}

		static GameObject ReadObject(XmlElement e, Transform parent, List<KeyValuePair<Component, XmlAttribute>> refs)
		{
			GameObject go = new GameObject(e.GetAttribute("name"), false);
			if (parent != null) go.transform.SetParent(parent, false);
			if (e.HasAttribute("tag")) go.tag = e.GetAttribute("tag");
			if (e.HasAttribute("localPosition")) go.transform.localPosition = (Vector3)Parse(e.GetAttribute("localPosition"), typeof(Vector3));
			if (e.HasAttribute("localScale")) go.transform.localScale = (Vector3)Parse(e.GetAttribute("localScale"), typeof(Vector3));
			if (e.HasAttribute("localEulerAngles")) go.transform.localEulerAngles = (Vector3)Parse(e.GetAttribute("localEulerAngles"), typeof(Vector3));
			foreach (XmlNode n in e.ChildNodes)
			{
				XmlElement c = n as XmlElement;
				if (c == null) continue;
				if (c.Name == "GameObject") { ReadObject(c, go.transform, refs); continue; }
				Type type = FindType(c.Name);
				if (type == null) throw new Exception("no component type " + c.Name);
				Component comp = go.Add((Component)Activator.CreateInstance(type, true));
				foreach (XmlAttribute a in c.Attributes)
				{
					MemberInfo m = Member(type, a.Name);
					if (m == null) throw new Exception(type.Name + " has no field " + a.Name);
					Type t = MemberType(m);
					if (typeof(GameObject) == t || typeof(Component).IsAssignableFrom(t)) refs.Add(new KeyValuePair<Component, XmlAttribute>(comp, a));
					else SetMember(comp, m, Parse(a.Value, t));
				}
			}
			if (e.GetAttribute("active") == "false") go.SetActive(false);
			return go;
		}

		static GameObject FindByName(Transform t, string name)
		{
			if (t.name == name) return t.gameObject;
			foreach (Transform c in t.children) { GameObject g = FindByName(c, name); if (g != null) return g; }
			return null;
		}

		static MemberInfo Member(Type type, string name)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public;
			return (MemberInfo)type.GetField(name, flags) ?? type.GetProperty(name, flags);
		}
		static Type MemberType(MemberInfo m) { return m is FieldInfo ? ((FieldInfo)m).FieldType : ((PropertyInfo)m).PropertyType; }
		static void SetMember(object o, MemberInfo m, object v)
		{
			if (m is FieldInfo) ((FieldInfo)m).SetValue(o, v);
			else ((PropertyInfo)m).SetValue(o, v);
		}

		static object Parse(string s, Type t)
		{
			CultureInfo ci = CultureInfo.InvariantCulture;
			string[] p = s.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (t == typeof(string)) return s;
			if (t.IsEnum) return Enum.Parse(t, s, true);
			if (t == typeof(Vector3)) return new Vector3(float.Parse(p[0], ci), float.Parse(p[1], ci), float.Parse(p[2], ci));
			if (t == typeof(Vector2)) return new Vector2(float.Parse(p[0], ci), float.Parse(p[1], ci));
			if (t == typeof(Color)) return new Color(float.Parse(p[0], ci), float.Parse(p[1], ci), float.Parse(p[2], ci), p.Length > 3 ? float.Parse(p[3], ci) : 1f);
			if (t == typeof(Material)) return new Material(s);
			if (t == typeof(Material[])) return Array.ConvertAll(p, n => new Material(n));
			return Convert.ChangeType(s, t, ci);
		}

		internal static Type FindType(string name)
		{
			Type t;
			if (types.TryGetValue(name, out t)) return t;
			try { Assembly.Load("Game"); } catch (Exception) { }
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] all;
				try { all = a.GetTypes(); } catch (ReflectionTypeLoadException ex) { all = ex.Types; }
				foreach (Type x in all)
					if (x != null && (x.Name == name || x.FullName == name) && typeof(Component).IsAssignableFrom(x)) t = x;
				if (t != null) break;
			}
			types[name] = t;
			return t;
		}
	}
}
