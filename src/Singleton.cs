/// <summary>
/// The instance is created with new T() on the first call; no locking is done.
/// </summary>
public class Singleton<T> where T : new()
{
	private static T ms_singleton = default(T);

	public static T getSingleton ()
	{
		if (Singleton<T>.ms_singleton == null)
		{
			T t1 = default(T);
			if (t1 != null)
			{
				t1 = default(T);
			}
			else
			{
				t1 = new T();
			}
			Singleton<T>.ms_singleton = t1;
		}
		return Singleton<T>.ms_singleton;
	}
}
