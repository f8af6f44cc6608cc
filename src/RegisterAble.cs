/*
 * Registry base backed by a dictionary. register overwrites an existing key, and unregister
 * ignores keys that are not there. getByKey returns default (null for reference types) instead of
 * throwing, so callers must check the result.
 */
using System.Collections.Generic;

public class RegisterAble<KeyType, ValueType>
{
	private Dictionary<KeyType, ValueType> m_registered = new Dictionary<KeyType, ValueType>();

	protected void register (KeyType key, ValueType value)
	{
		m_registered [key] = value;
	}

	protected void unregister (KeyType key)
	{
		if (m_registered.ContainsKey(key) == true)
		{
			m_registered.Remove(key);
		}
	}

	protected ValueType getByKey (KeyType key)
	{
		if (true == m_registered.ContainsKey(key))
		{
			return m_registered[key];
		}
		return default(ValueType);
	}

	protected Dictionary<KeyType,ValueType>.KeyCollection getAllKeys ()
	{
		return m_registered.Keys;
	}
}
