/*
 * Selectable player heroes, with None at 0 as the default value.
 */
using UnityEngine;

public enum PlayerHero {

	None,wangdongcheng,yanyikuan,wangtao,chenxiaodong,heyi,tangzhenye
}
