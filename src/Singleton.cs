/// <summary>
/// Creates one shared T per type on the first getSingleton call and keeps it.
/// </summary>
public class Singleton<T> where T : new()
{
	private static T ms_singleton = default(T);

	public static T getSingleton ()
	{
		if (Singleton<T>.ms_singleton == null)
		{
			Singleton<T>.ms_singleton = new T();
		}
		return Singleton<T>.ms_singleton;
	}
}
