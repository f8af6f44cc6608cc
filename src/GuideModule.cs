/*
 * Combines EventObserver and Module, adding create, open and close hooks.
 */
using UnityEngine;

public interface GuideModule:EventObserver,Module {
    GameObject onCreate();
	void onOpen();
	void onClose();
}
