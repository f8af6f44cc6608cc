/*
 * Payment item identifiers, numbered by order from VIP at 0 to XNJH at 14.
 */
using UnityEngine;

public enum PayIndex {
	VIP,XL,XN,LB,G5,G10,D2,D6,D12,D30,XLMJ,XLS4,XLS5,WQJH,XNJH,
}
