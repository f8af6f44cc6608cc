/*
 * Delegate type for callbacks that take a single string argument.
 */
using UnityEngine;

public delegate void CallStringback(string info); 
