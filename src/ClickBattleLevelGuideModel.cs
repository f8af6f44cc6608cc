/*
 * Builds and toggles a guide overlay for the battle level on the level-select screen. handleEvent
 * turns the two subscribed event ids into GuideManager openGuide and closeGuide calls.
 * GuideManager calls onCreate only when no window is stored for this guide, and destroys the
 * returned window on close. onCreate disables dragging on the view camera and places the window at
 * the Offset object under the level UI. It then copies the guan2 button from GuankaPlan1 into the
 * window's AnchorGuanKa and puts a pointing hand next to the copy.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClickBattleLevelGuideModel : EventObserver, GuideModule, Module
{
	public ClickBattleLevelGuideModel(){}

	public GameObject onCreate()
	{
        GameObject gui_pre = Resources.Load<GameObject>("UI/LevelGuideWindow");
		// Every key indexed below must be present in this dictionary, or the indexer throws
		// KeyNotFoundException.
		Dictionary<string, GameObject> all_gameobjects = ViewTool.collectAllGameObjects (GameObject.Find("GuanKaUI(Clone)"));
        GameObject obj_plan = GameObject.Find("GuankaPlan1");

		all_gameobjects ["View Camera"].GetComponent<UIDraggableCamera> ().m_isCanDrag = false;

        GameObject obj_guan = obj_plan.transform.FindChild("guan2").gameObject;
		GameObject gui_obj = (Transform.Instantiate(gui_pre)) as GameObject;
        gui_obj.transform.position = all_gameobjects["Offset"].transform.position;
        gui_obj.transform.parent = all_gameobjects["GuanKaUI(Clone)"].transform;
        gui_obj.transform.localScale = Vector3.one;

        GameObject pre_touch = (Transform.Instantiate(obj_guan)) as GameObject;
        pre_touch.transform.parent = gui_obj.transform.FindChild("AnchorGuanKa");
        // Under the anchor, the copy's position is the plan offset plus the button offset: a plan
        // at (0, 100) and a button at (50, 20) give (50, 120).
        pre_touch.transform.localPosition = obj_plan.transform.localPosition + obj_guan.transform.localPosition;
        pre_touch.transform.localScale = Vector3.one;

        GameObject hand = Transform.Instantiate(Resources.Load<GameObject>("UI/xiaoshou"), pre_touch.transform.position, pre_touch.transform.rotation) as GameObject;
        hand.transform.SetParent(gui_obj.transform.FindChild("AnchorGuanKa"));
        hand.transform.localPosition = pre_touch.transform.localPosition;
        // The hand sits 30 units to the right of the copied button and 30 units below it.
        hand.transform.localPosition += new Vector3(30f, -30f, 0);
        hand.transform.localScale = pre_touch.transform.localScale;

		return gui_obj;
	}

	public void onOpen()
	{
	}

	public void onClose()
	{
	}

	public string getName ()
	{
		return GuidesName.BATTLELEVEL;
	}

	public void subscribeEvents (EventSystem eventSystem)
	{
		eventSystem.subscribeEvent ((int)LocalMessageType.CC_GUIDE_CLICK_OPEN_BATTLELEVEL, this);
		eventSystem.subscribeEvent ((int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_LEVEL, this);
	}

	public void handleEvent(EventObject eventObject)
	{
		switch (eventObject.m_eventId)
		{
		case (int)LocalMessageType.CC_GUIDE_CLICK_OPEN_BATTLELEVEL:
			if (Singleton<GuidesData>.getSingleton().IsCanListen(GuidesState.BattleLevel))
			{
				Debug.Log("CC_GUIDE_CLICK_OPEN_BATTLELEVEL");
				Singleton<GuideManager>.getSingleton().openGuide(GuidesName.BATTLELEVEL);
			}
			break;
		case (int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_LEVEL:
			Debug.Log("CC_GUIDE_CLICK_CLOSE_LEVEL" + (int)eventObject.m_eventData);
			// The payload must be a boxed int or the cast throws; closing a window of any other
			// type leaves the guide open.
			if ((int)eventObject.m_eventData == LevelWindowType.BATTLELEVEL && Singleton<GuidesData>.getSingleton().IsCanListen(GuidesState.BattleLevel))
			{
				Singleton<GuideManager>.getSingleton().closeGuide(GuidesName.BATTLELEVEL);
			}
			break;
		}
	}
}
