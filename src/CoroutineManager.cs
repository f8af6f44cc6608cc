using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs coroutines and delayed callbacks for classes that are not MonoBehaviours, on host objects
/// that outlive scene loads; coroutine hosts are kept by type so they can be stopped.
/// </summary>
public static class CoroutineManager
{
    private static Dictionary<CoroutineManagerType, CoroutineScript> ms_hosts = new Dictionary<CoroutineManagerType, CoroutineScript>();

    public static Coroutine CreateCoroutine(CoroutineManagerType type, IEnumerator routine)
    {
        CoroutineScript host;
        if (!ms_hosts.TryGetValue(type, out host) || host == null)
        {
            host = new GameObject("Coroutine_" + type).AddComponent<CoroutineScript>();
            ms_hosts[type] = host;
        }
        return host.CreateCoroutine(routine);
    }

    /// <summary>
    /// Stops every coroutine of that type by destroying its host.
    /// </summary>
    public static void DestroyCoroutine(CoroutineManagerType type)
    {
        CoroutineScript host;
        if (ms_hosts.TryGetValue(type, out host))
        {
            if (host != null)
            {
                host.DestroyCoroutine();
            }
            ms_hosts.Remove(type);
        }
    }

    /// <summary>
    /// Calls callback once after waitTime seconds of unscaled time.
    /// </summary>
    public static void CreatePauseCoroutine(float waitTime, EventDelegate.Callback callback)
    {
        CoroutinePauseScript pause = new GameObject("CoroutinePause").AddComponent<CoroutinePauseScript>();
        pause.m_waitTime = waitTime;
        pause.m_callback = callback;
    }
}
