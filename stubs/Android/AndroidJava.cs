// Stands in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject) and the phone activity that answers SDKListen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public virtual void Call(string methodName, params object[] args) { }

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		private string m_className;

		public AndroidJavaClass(string className)
		{
			m_className = className;
		}

		/// <summary>UnityPlayer.currentActivity is the stand-in phone's activity; nothing else exists.</summary>
		public FieldType GetStatic<FieldType>(string fieldName)
		{
			if (m_className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" && typeof(FieldType).IsAssignableFrom(typeof(PhoneActivity)))
				return (FieldType)(object)new PhoneActivity();
			return default(FieldType);
		}
	}

	/// <summary>
	/// The phone's current activity. It prints every call and answers, on the NEXT frame, with
	/// SendMessage to the object named "SDKListen":
	/// GetPayWindow -> GetMeunWindow("0,0"): the payment service answers unpaid (FAIL), always.
	/// NextPayAnswer is a hook for TESTS ONLY: a test's own call may set it (e.g. "1,600") to make the
	/// next GetPayWindow answer that once; it is then cleared. No start, setting or host command sets it.
	/// GetMusicToggle -> GetMusicToggle(SoundOn ? "1" : "0"); GetMoreGameWindowToggle -> "0";
	/// GetAboutWindow -> AboutText; GetExitWindow, GetMoreGameWindow, GetDebug and others are only printed.
	/// </summary>
	public class PhoneActivity : AndroidJavaObject
	{
		public static string NextPayAnswer = null;
		public static bool SoundOn = true;
		public const string AboutText = "Stand-in phone 1.0: the console host that runs this game. Its payment service answers unpaid.";

		public override void Call(string methodName, params object[] args)
		{
			string arg = args != null && args.Length > 0 ? Convert.ToString(args[0]) : "";
			Debug.Log("[phone] " + methodName + (arg.Length > 0 ? " " + arg : ""));
			switch (methodName)
			{
				case "GetPayWindow":
					string answer = NextPayAnswer ?? "0,0";
					NextPayAnswer = null;
					PhoneAnswers.Post("GetMeunWindow", answer);
					break;
				case "GetMusicToggle":
					PhoneAnswers.Post("GetMusicToggle", SoundOn ? "1" : "0");
					break;
				case "GetMoreGameWindowToggle":
					PhoneAnswers.Post("GetMoreGameWindowToggle", "0");
					break;
				case "GetAboutWindow":
					PhoneAnswers.Post("GetAboutWindow", AboutText);
					break;
			}
		}
	}

	/// <summary>Hidden object kept across scenes that delivers the activity's answers a frame after the call.</summary>
	internal class PhoneAnswers : MonoBehaviour
	{
		private static PhoneAnswers s_self;
		private readonly List<KeyValuePair<int, string[]>> m_queue = new List<KeyValuePair<int, string[]>>();

		public static void Post(string method, string arg)
		{
			if (s_self == null)
			{
				GameObject go = new GameObject("PhoneActivity");
				DontDestroyOnLoad(go);
				s_self = go.AddComponent<PhoneAnswers>();
			}
			s_self.m_queue.Add(new KeyValuePair<int, string[]>(Time.frameCount, new string[] { method, arg }));
		}

		void Update()
		{
			while (m_queue.Count > 0 && m_queue[0].Key < Time.frameCount)
			{
				string[] answer = m_queue[0].Value;
				m_queue.RemoveAt(0);
				GameObject sdk = GameObject.Find("SDKListen");
				if (sdk != null) sdk.SendMessage(answer[0], answer[1]);
			}
		}
	}
}
