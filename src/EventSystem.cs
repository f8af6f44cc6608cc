/*
 * Maps event ids to lists of observers. The first subscription to an id creates its list, and
 * dispatch calls handleEvent on each subscriber in the order it subscribed. An observer subscribed
 * twice is called twice.
 */
using System.Collections.Generic;

public class EventSystem : RegisterAble<int, List<EventObserver>>
{
	public void subscribeEvent (int eventId, EventObserver eventObserver)
	{
		List<EventObserver> list = getByKey (eventId);
		if (list == null)
		{
			list = new List<EventObserver>();
			register(eventId, list);
		}
		list.Add(eventObserver);
		return;
	}

	public void unsubscribeEvent (int eventId, EventObserver eventObserver)
	{
		List<EventObserver> list = getByKey (eventId);
		if (list != null)
		{
			list.Remove(eventObserver);
		}
		return;
	}

	public void dispatchEvent (EventObject eventObject)
	{
		List<EventObserver> list = getByKey (eventObject.m_eventId);
		if (list != null)
		{
			// The snapshot lets handlers subscribe or unsubscribe during dispatch without breaking
			// the loop; such changes take effect on the next dispatch.
			List<EventObserver> safeList = new List<EventObserver>();
			foreach (EventObserver item in list)
			{
				safeList.Add(item);
			}
			foreach (EventObserver item in safeList)
			{
				item.handleEvent(eventObject);
			}
		}
		return;
	}
}
