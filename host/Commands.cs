using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// The host's commands, one a line (README.md). Run returns what the command prints.
/// </summary>
public class Commands
{
	public bool Quit;
	bool m_down;      // the finger is on the screen, at m_at
	Vector2 m_at;

	/// <summary>What the game hands to the phone's payment as the paid answer: no button calls them.</summary>
	static readonly string[] PaidAnswers = { "HeroJieSuo", "HeroShengJi", "YiJianManJiHeroFunc", "WeaponYiJianShengJiFunc", "BrideUpFunc", "BrideYiJianUpFunc" };

	public string Run(string line)
	{
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return "";
		switch (w[0])
		{
			case "frames": Frames(int.Parse(w[1])); return "";
			case "wait": Frames((int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) * 30f)); return "";
			case "click": return Call(w[1], "OnClick", null);
			case "call": return Call(w[1], w[2], w.Length > 3 ? string.Join(" ", w, 3, w.Length - 3) : null);
			case "key":
				Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
				Engine.Frame();
				return "";
			case "drag": Drag(F(w[1]), F(w[2]), F(w[3]), F(w[4])); return "";
			case "touch":
				m_at = new Vector2(F(w[1]), F(w[2]));
				Finger(m_down ? TouchPhase.Moved : TouchPhase.Began, m_at);
				m_down = true;
				return "";
			case "release":
				if (m_down) Finger(TouchPhase.Ended, m_at);
				m_down = false;
				return "";
			case "focus": Engine.SendFocus(bool.Parse(w[1])); return "";
			case "quit": Engine.SendQuit(); Quit = true; return "";
			case "show": return Show();
		}
		return "unknown command: " + w[0];
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Frames(int n)
	{
		for (int i = 0; i < n; i++) Engine.Frame();
	}

	/// <summary>One touch: Began at the first point, three Moved steps to the second, Ended there.</summary>
	static void Drag(float x1, float y1, float x2, float y2)
	{
		Finger(TouchPhase.Began, new Vector2(x1, y1));
		for (int i = 1; i <= 3; i++) Finger(TouchPhase.Moved, new Vector2(x1 + (x2 - x1) * i / 3f, y1 + (y2 - y1) * i / 3f));
		Finger(TouchPhase.Ended, new Vector2(x2, y2));
	}

	/// <summary>One frame with the finger at P in the given phase.</summary>
	static void Finger(TouchPhase phase, Vector2 p)
	{
		Engine.SetMousePosition(new Vector3(p.x, p.y, 0f));
		Engine.SetTouch(phase, p);
		Engine.Frame();
	}

	/// <summary>SendMessage to the active object; a GameObject parameter gets the object that ARG names.</summary>
	static string Call(string target, string method, string arg)
	{
		GameObject go = FindActive(target);
		if (go == null) return "no active object " + target;
		// The phone's answers (GetMeunWindow, the payment's) reach SDKListen from the phone alone, and
		// the grants behind them, on PlayerProperties and MenuMessage, the phone's paid answer alone.
		if (go.GetComponent<SDKListen>() != null || go.GetComponent<PlayerProperties>() != null || Array.IndexOf(PaidAnswers, method) >= 0)
			return "no button calls " + method + ": only the phone answers it";
		MethodInfo m = null;
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
			m = m ?? mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public);
		if (m == null) return "no method " + method + " on " + target;
		ParameterInfo[] ps = m.GetParameters();
		if (ps.Length == 1 && ps[0].ParameterType == typeof(GameObject))
		{
			GameObject a = FindActive(arg ?? "");
			if (a == null) return "no active object " + arg;
			go.SendMessage(method, a);
		}
		else go.SendMessage(method, arg);
		return "";
	}

	/// <summary>The first active object whose name, or path ending, is NAME (depth first over the roots).</summary>
	public static GameObject FindActive(string name)
	{
		foreach (KeyValuePair<string, GameObject> e in Active())
			if (e.Key == name || e.Key.EndsWith("/" + name)) return e.Value;
		return null;
	}

	static List<KeyValuePair<string, GameObject>> Active()
	{
		List<KeyValuePair<string, GameObject>> list = new List<KeyValuePair<string, GameObject>>();
		foreach (GameObject root in Engine.Roots()) Walk(root.transform, root.name, list);
		return list;
	}

	static void Walk(Transform t, string path, List<KeyValuePair<string, GameObject>> list)
	{
		if (!t.gameObject.activeSelf) return;
		list.Add(new KeyValuePair<string, GameObject>(path, t.gameObject));
		foreach (Transform c in t) Walk(c, path + "/" + c.gameObject.name, list);
	}

	/// <summary>The screen: the scene's name, then each active label's text and sprite's name by path.</summary>
	public static string Show()
	{
		StringBuilder sb = new StringBuilder("scene " + Application.loadedLevelName + "\n");
		foreach (KeyValuePair<string, GameObject> e in Active())
		{
			foreach (UILabel l in e.Value.GetComponents<UILabel>())
				sb.Append(e.Key + " label \"" + (l.text ?? "").Replace("\n", "\\n") + "\"\n");
			foreach (UISprite s in e.Value.GetComponents<UISprite>())
				sb.Append(e.Key + " sprite " + s.spriteName + "\n");
		}
		return sb.ToString();
	}
}
