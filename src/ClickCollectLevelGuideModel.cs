/*
 * Builds a guide window over the level-select UI that shows a copy of the guan1 level button and a
 * hand pointer next to it. It also turns off dragging of the View Camera while the window is
 * built. Opening is gated only on the CollectLevel state, while closing also requires the event
 * data to be the COLLECTLEVEL window type. Both handlers use GuidesName.COLLECTLEVEL, which
 * getName returns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ClickCollectLevelGuideModel : EventObserver, GuideModule, Module
{
    public GameObject onCreate()
    {
        GameObject guideCollectLevelWindow = Resources.Load<GameObject>("UI/LevelGuideWindow");

        // Maps the names of objects under GuanKaUI(Clone) to the objects; each key used below
        // throws KeyNotFoundException if it is missing.
        Dictionary<string, GameObject> collectionGameObjects = ViewTool.collectAllGameObjects(GameObject.Find("GuanKaUI(Clone)"));
        GameObject guanKaPlane = GameObject.Find("GuankaPlan1");
        // onClose leaves m_isCanDrag false; nothing here sets it back.
        collectionGameObjects["View Camera"].GetComponent<UIDraggableCamera>().m_isCanDrag = false;
        GameObject actionGameObject = guanKaPlane.transform.FindChild("guan1").gameObject;

        GameObject windowGameObject = UnityEngine.Object.Instantiate(guideCollectLevelWindow) as GameObject;
        windowGameObject.transform.position = collectionGameObjects["Offset"].transform.position;
        // Assigning transform.parent keeps the world position copied from Offset, and the scale is
        // then reset to one under the new parent.
        windowGameObject.transform.parent = collectionGameObjects["GuanKaUI(Clone)"].transform;
        windowGameObject.transform.localScale = Vector3.one;

        //关卡GameObject加入到引导层
        GameObject levelGameObject = UnityEngine.Object.Instantiate(actionGameObject) as GameObject;
        levelGameObject.transform.parent = windowGameObject.transform.FindChild("AnchorGuanKa");
        // The clone sits under AnchorGuanKa at the plane offset plus the button offset. For
        // example, a plane at (100, 0, 0) and guan1 at (20, 50, 0) give (120, 50, 0).
        levelGameObject.transform.localPosition = guanKaPlane.transform.localPosition + actionGameObject.transform.localPosition;
        levelGameObject.transform.localScale = Vector3.one;

        //创建小手GameObject
        GameObject handGameObject = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI/xiaoshou"), levelGameObject.transform.position, levelGameObject.transform.rotation) as GameObject;
        handGameObject.transform.SetParent(windowGameObject.transform.FindChild("AnchorGuanKa"));
        handGameObject.transform.localPosition = levelGameObject.transform.localPosition;
        // SetParent keeps the world position, so the local position is overwritten afterwards.
        // With the example above, the hand ends at (150, 20, 0), 30 units right and 30 down in the
        // anchor's local axes.
        handGameObject.transform.localPosition += new Vector3(30, -30, 0);
        handGameObject.transform.localScale = levelGameObject.transform.localScale;

        return windowGameObject;
    }

    public void onOpen()
    {
    }

    public void onClose()
    {

    }

    public String getName()
    {
        return GuidesName.COLLECTLEVEL;
    }

    public void subscribeEvents(EventSystem eventSystem)
    {
        eventSystem.subscribeEvent((int)LocalMessageType.CC_GUIDE_CLICK_OPEN_COLLECTLEVEL, this);
        eventSystem.subscribeEvent((int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_LEVEL, this);
    }

    public void handleEvent(EventObject eventObject)
    {
        switch (eventObject.m_eventId)
        {
            case (int)LocalMessageType.CC_GUIDE_CLICK_OPEN_COLLECTLEVEL:
                if (GuidesData.getSingleton().IsCanListen(GuidesState.CollectLevel))
                {
                    Debug.Log("CC_GUIDE_CLICK_OPEN_COLLECTLEVEL");
                    GuideManager.getSingleton().openGuide(GuidesName.COLLECTLEVEL);
                }
                break;
            case (int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_LEVEL:
                Debug.Log("CC_GUIDE_CLICK_CLOSE_LEVEL" + (int)eventObject.m_eventData);
                if ((int)eventObject.m_eventData == LevelWindowType.COLLECTLEVEL)
                {
                    if (GuidesData.getSingleton().IsCanListen(GuidesState.CollectLevel))
                    {
                        GuideManager.getSingleton().closeGuide(GuidesName.COLLECTLEVEL);
                    }
                }
                break;
        }
    }
}
