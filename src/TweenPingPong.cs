/*
 * Toggles a list of TweenScale components on each click. The first click plays them all forward,
 * the next plays them in reverse, and so on.
 */
using System.Collections.Generic;
using UnityEngine;
public class TweenPingPong : MonoBehaviour
{
	public List<TweenScale> m_scale = new List<TweenScale>();
	private bool m_forwardNext = true;
	public void OnClick()
	{
		this.SetMove(this.m_forwardNext);
		this.m_forwardNext = !this.m_forwardNext;
		Debug.Log(this.m_forwardNext);
	}
	private void SetMove(bool isTo)
	{
		if (isTo)
		{
			foreach (TweenScale scale in this.m_scale)
			{
				scale.PlayForward();
			}
			return;
		}
		foreach (TweenScale scale in this.m_scale)
		{
			Debug.Log(scale.name);
			scale.PlayReverse();
		}
	}
}
