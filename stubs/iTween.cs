// Stands in for the iTween library: MoveTo and ShakePosition as a small component that Update drives; paths draw nothing.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBack }
	public enum LoopType { none, loop, pingPong }

	/// <summary>
	/// Every shake draws its offsets from one generator with a fixed seed, so runs repeat exactly.
	/// iTween draws from UnityEngine.Random.
	/// </summary>
	private static readonly System.Random s_shake = new System.Random(1);

	private bool m_shake;
	private Hashtable m_args;
	private float m_time, m_delay, m_elapsed;
	private bool m_unscaled, m_started, m_back;
	/// <summary>
	/// Starts as linear, unlike iTween, whose default ease is easeOutExpo.
	/// </summary>
	private EaseType m_ease = EaseType.linear;
	private LoopType m_loop = LoopType.none;
	private Vector3 m_start;
	private Vector3[] m_path;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>Moves to x/y/z/position, or along "path" (straight segments), over "time" seconds after "delay".</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Stop(target, false);
		Launch(target, args, false);
	}

	/// <summary>Shakes the position by up to "amount", fading over "time", then puts it back.</summary>
	public static void ShakePosition(GameObject target, Hashtable args)
	{
		Stop(target, true);
		Launch(target, args, true);
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) tween.Finish(false);
	}

	public static void DrawPath(Vector3[] path, Color color) { }

	public static void DrawPathGizmos(Vector3[] path, Color color) { }

	private static void Stop(GameObject target, bool shake)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			if (tween.m_shake == shake) tween.Finish(false);
		}
	}

	private static void Launch(GameObject target, Hashtable args, bool shake)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.m_shake = shake;
		tween.m_args = args;
		tween.m_time = Number(args, "time", 1f);
		tween.m_delay = Number(args, "delay", 0f);
		tween.m_unscaled = args["ignoretimescale"] is bool && (bool)args["ignoretimescale"];
		// Only EaseType and LoopType values are read. iTween also accepts their names as strings,
		// which this stub ignores.
		if (args["easetype"] is EaseType) tween.m_ease = (EaseType)args["easetype"];
		if (args["looptype"] is LoopType) tween.m_loop = (LoopType)args["looptype"];
	}

	private static float Number(Hashtable args, string key, float otherwise)
	{
		return args[key] == null ? otherwise : Convert.ToSingle(args[key]);
	}

	private void Begin()
	{
		m_started = true;
		m_start = transform.position;
		if (m_args["path"] is Vector3[])
		{
			m_path = (Vector3[])m_args["path"];
		}
		else
		{
			Vector3 end = m_args["position"] is Vector3 ? (Vector3)m_args["position"] : m_start;
			end = new Vector3(Number(m_args, "x", end.x), Number(m_args, "y", end.y), Number(m_args, "z", end.z));
			m_path = new Vector3[] { m_start, end };
		}
		Send("onstart");
	}

	void Update()
	{
		if (m_args == null) return;
		float dt = m_unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
		if (m_delay > 0f)
		{
			m_delay -= dt;
			return;
		}
		if (!m_started) Begin();
		m_elapsed += dt;
		float p = m_time > 0f ? Mathf.Clamp01(m_elapsed / m_time) : 1f;
		if (m_shake)
		{
			Vector3 amount = m_args["amount"] is Vector3 ? (Vector3)m_args["amount"] : Vector3.zero;
			Vector3 r = new Vector3(Unit() * amount.x, Unit() * amount.y, Unit() * amount.z);
			transform.position = m_start + r * (1f - p);
		}
		else
		{
			transform.position = PathPoint(Ease(m_back ? 1f - p : p));
			Transform look = m_args["looktarget"] as Transform;
			if (look != null) transform.LookAt(look);
		}
		if (p < 1f) return;
		if (!m_shake && m_loop != LoopType.none)
		{
			m_elapsed = 0f;
			if (m_loop == LoopType.pingPong) m_back = !m_back;
			return;
		}
		Finish(true);
	}

	private void Finish(bool completed)
	{
		if (m_args == null) return;
		if (completed && m_shake) transform.position = m_start;
		if (completed) Send("oncomplete");
		m_args = null;
		Destroy(this);
	}

	private float Ease(float t)
	{
		if (m_ease == EaseType.easeOutBack)
		{
			const float s = 1.70158f;
			t -= 1f;
			return t * t * ((s + 1f) * t + s) + 1f;
		}
		return t;
	}

	private Vector3 PathPoint(float u)
	{
		if (m_path.Length == 1) return m_path[0];
		float f = u * (m_path.Length - 1);
		int i = Mathf.Clamp((int)Mathf.Floor(f), 0, m_path.Length - 2);
		return m_path[i] + (m_path[i + 1] - m_path[i]) * (f - i);
	}

	private static float Unit()
	{
		return (float)(s_shake.NextDouble() * 2.0 - 1.0);
	}

	private void Send(string name)
	{
		string method = m_args[name] as string;
		if (method == null) return;
		GameObject target = m_args[name + "target"] as GameObject;
		(target != null ? target : gameObject).SendMessage(method);
	}
}
