// Stands in for NGUI's UIButton: a click (OnClick, sent by the host's `click`) runs its onClick delegates.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	public void OnClick()
	{
		if (enabled) EventDelegate.Execute(onClick);
	}
}
