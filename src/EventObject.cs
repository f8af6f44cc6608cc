/// <summary>
/// Carries an integer event id and an untyped payload that each handler casts itself.
/// </summary>
public class EventObject
{
	// event id
	public int m_eventId = 0;

	// event data
	public object m_eventData = null;

	public EventObject (int eventId, object eventData)
	{
		m_eventId = eventId;
		m_eventData = eventData;
	}
}
