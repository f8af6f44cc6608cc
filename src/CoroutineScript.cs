/*
 * Keeps a host object alive across scene loads so coroutines can be started on it;
 * DestroyCoroutine removes the object, and its coroutines stop with it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CoroutineScript : MonoBehaviour
{
    public void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    public Coroutine CreateCoroutine(IEnumerator routine)
    {
        return StartCoroutine(routine);
    }

    public void DestroyCoroutine()
    {
        Destroy(this.gameObject);
    }
}
