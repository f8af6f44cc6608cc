// Stand-in for UnityEngine's Application, PlayerPrefs, Debug, Time and Screen.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		static string dataPath;
		public static string loadedLevelName = "";
		public static bool isPlaying { get { return true; } }
		/// <summary>
		/// Read-only in Unity; here it can be set.
		/// </summary>
		public static string persistentDataPath
		{
			get
			{
				if (dataPath == null) dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".runner-save");
				Directory.CreateDirectory(dataPath);
				return dataPath;
			}
			set { dataPath = value; }
		}
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void Quit() { Debug.Log("Application.Quit"); }
	}

	// Kept in the file PlayerPrefs.txt in persistentDataPath, one "key<TAB>type<TAB>value" a line, written on each change.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;
		static string file;

		static Dictionary<string, object> Prefs
		{
			get
			{
				string f = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
				if (prefs != null && f == file) return prefs;
				prefs = new Dictionary<string, object>();
				file = f;
				if (File.Exists(f))
					foreach (string line in File.ReadAllLines(f))
					{
						string[] p = line.Split('\t');
						if (p.Length != 3) continue;
						string v = Uri.UnescapeDataString(p[2]);
						prefs[Uri.UnescapeDataString(p[0])] = p[1] == "i" ? (object)int.Parse(v) : p[1] == "f" ? (object)float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : v;
					}
				return prefs;
			}
		}
		internal static void Drop() { prefs = null; file = null; }

		/// <summary>
		/// Each Set, DeleteKey and DeleteAll rewrites the whole file at once, where Unity writes
		/// prefs to disk only on Save or on quit.
		/// </summary>
		static void Set(string key, object value) { Prefs[key] = value; Save(); }
		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in Prefs)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float ? ((float)kv.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString();
				lines.Add(Uri.EscapeDataString(kv.Key) + "\t" + type + "\t" + Uri.EscapeDataString(v));
			}
			File.WriteAllLines(file, lines);
		}
		static T Get<T>(string key, T defaultValue) { object v; return Prefs.TryGetValue(key, out v) && v is T ? (T)v : defaultValue; }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
		public static void DeleteAll() { Prefs.Clear(); Save(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// Printed exactly like Log here, while Unity's console marks warnings and errors.
		/// </summary>
		public static void LogWarning(object message) { Log(message); }
		public static void LogError(object message) { Log(message); }
		public static void LogException(Exception e)
		{
			string trace = string.Join("\n", Array.FindAll((e.StackTrace ?? "").Split('\n'), l => !l.Contains("System.Reflection") && !l.Contains("InvokeStub_")));
			Log(e.GetType().Name + ": " + e.Message + "\n" + trace.TrimEnd());
		}
	}

	public static class Time
	{
		internal const float step = 1f / 30f, fixedStep = 0.02f;
		internal static float scaled, real, fixedTime;
		internal static int frame;
		public static float timeScale = 1f;
		/// <summary>
		/// Every frame is exactly 1/30 s here, not the measured frame time that Unity gives.
		/// </summary>
		public static float deltaTime { get { return step * timeScale; } }
		public static float unscaledDeltaTime { get { return step; } }
		public static float time { get { return scaled; } }
		public static float realtimeSinceStartup { get { return real; } }
		public static int frameCount { get { return frame; } }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 720 by 1280 here, not the real screen size as in Unity.
		/// </summary>
		public static int width { get { return 720; } }
		public static int height { get { return 1280; } }
	}
}
