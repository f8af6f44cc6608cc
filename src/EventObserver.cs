/*
 * Contract for objects that receive an EventObject through handleEvent.
 */
using UnityEngine;

public interface EventObserver {
	void handleEvent(EventObject eventObject);
}
