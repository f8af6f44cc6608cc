/*
 * Payment outcomes, where FAIL is 0 and therefore the default value.
 */
using UnityEngine;

public enum PayConstant {
	FAIL,
	SUCCESS,
	CANCEL,
	TIMEOUT,
	NEEDNOT,
}
