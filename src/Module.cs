/// <summary>
/// A Module is a named EventObserver that subscribes itself to an EventSystem.
/// </summary>
public interface Module : EventObserver {
	string getName();
	void subscribeEvents(EventSystem eventSystem);
}
