/*
 * Keeps its GameObject alive across scene loads; Start and Update are empty.
 */
using UnityEngine;

public class Beijing : MonoBehaviour
{
	private void Awake()
	{
		Object.DontDestroyOnLoad(base.gameObject);
	}
	private void Start()
	{
	}
	private void Update()
	{
	}
}
