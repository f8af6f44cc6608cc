// Stands in for NGUI's EventDelegate: a callback that buttons and tweens run.
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	private Callback m_callback;

	public EventDelegate(Callback call)
	{
		m_callback = call;
	}

	public bool Execute()
	{
		if (m_callback == null) return false;
		m_callback();
		return true;
	}

	/// <summary>Runs every delegate of the list by index, so a callback may change the list.</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i] != null) list[i].Execute();
		}
	}
}
