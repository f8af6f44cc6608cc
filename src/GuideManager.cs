using UnityEngine;
using System.Collections.Generic;

public class GuideManager : RegisterAble<string, GuideModule>
{
	// to seve UI resource
	public Dictionary<string, GameObject> m_dic = new Dictionary<string, GameObject>();

	public Transform Parent{ get; set; }

	public static GuideManager getSingleton () { return Singleton<GuideManager>.getSingleton(); }

	/// <summary>
	/// Registering a name again replaces the module, but the earlier module stays subscribed to its
	/// events.
	/// </summary>
	public void registerGuide (GuideModule guide)
	{
		// register guide module
		register(guide.getName(), guide);
		// subscribe module
		guide.subscribeEvents(Singleton<EventSystem>.getSingleton());
	}

	public void unregisterGuide (GuideModule guide)
	{
		// unregister module
		unregister(guide.getName());
	}

	public void openGuide (string name)
	{
		// The window is created only when none is cached, while onOpen runs on every call. The
		// name must be registered, or getByKey yields null here.
		if (m_dic.ContainsKey(name) == false || m_dic[name] == null)
		{
			// create gui window
			m_dic[name] = getByKey(name).onCreate();
		}
		// call module call back
		getByKey(name).onOpen();
	}

	public void closeGuide (string name)
	{
		if (m_dic.ContainsKey(name) == true && m_dic[name] != null)
		{
			// call module call back
			getByKey(name).onClose();
			// destroy gui window
			Object.Destroy(m_dic[name]);
			// clear
			m_dic.Remove(name);
		}
	}

	/// <summary>
	/// T must match the registered module's type, or the cast throws.
	/// </summary>
	public T getGuide<T>(string name)
	{
		return (T)(object)getByKey(name);
	}

}
