using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Each click plays every scale tween forward and the next click plays them back in reverse,
/// alternating.
/// </summary>
public class TweenPingPong : MonoBehaviour
{
	public List<TweenScale> m_scale = new List<TweenScale>();
	/// <summary>
	/// True means the next click plays forward.
	/// </summary>
	private bool m_ok = true;
	public void OnClick()
	{
		this.SetMove(this.m_ok);
		// Flipped after the move so that the first click always plays forward.
		this.m_ok = !this.m_ok;
		Debug.Log(this.m_ok);
	}
	private void SetMove(bool isTo)
	{
		if (isTo)
		{
			using (List<TweenScale>.Enumerator enumerator = this.m_scale.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					TweenScale current = enumerator.Current;
					current.PlayForward();
				}
				return;
			}
		}
		using (List<TweenScale>.Enumerator enumerator2 = this.m_scale.GetEnumerator())
		{
			while (enumerator2.MoveNext())
			{
				TweenScale current2 = enumerator2.Current;
				Debug.Log(current2.name);
				current2.PlayReverse();
			}
		}
	}
}
