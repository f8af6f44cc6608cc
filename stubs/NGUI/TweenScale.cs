// Stands in for NGUI's TweenScale: while enabled it scales its object between from and to over duration (unscaled time).
using System.Collections.Generic;
using UnityEngine;

public class TweenScale : MonoBehaviour
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	private float m_factor = 0f;
	private float m_direction = 1f;

	void Update()
	{
		float step = duration > 0f ? Time.unscaledDeltaTime / duration : 1f;
		m_factor = Mathf.Clamp01(m_factor + m_direction * step);
		Apply();
		if (m_factor == (m_direction > 0f ? 1f : 0f))
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	private void Apply()
	{
		transform.localScale = from + (to - from) * m_factor;
	}

	public void PlayForward()
	{
		m_direction = 1f;
		enabled = true;
	}

	public void PlayReverse()
	{
		m_direction = -1f;
		enabled = true;
	}

	/// <summary>Back to the start of the current direction: from when forward, to when reversed.</summary>
	public void ResetToBeginning()
	{
		m_factor = m_direction > 0f ? 0f : 1f;
		Apply();
	}

	public void SetOnFinished(EventDelegate.Callback callback)
	{
		onFinished.Clear();
		onFinished.Add(new EventDelegate(callback));
	}
}
