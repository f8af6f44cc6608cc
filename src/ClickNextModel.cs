/*
 * Drives the guide over Button1 on the plane of the Zhanbao(Clone) result panel, for several level
 * window types. The open message opens GuidesName.NEXT when the event data names a window type
 * whose GuidesState passes IsCanListen. The close message first closes the report, then closes the
 * guide and sets that state to true for the matching type. Each window type maps to its own
 * GuidesState, so progress on one type does not gate another.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ClickNextModel : EventObserver, GuideModule, Module
{
    public GameObject onCreate()
    {
        // This is the same lookup as in ClickRevivalGuideModel. Each FindChild result is
        // dereferenced, so Zhanbao(Clone), plane and Button1 must all exist.
        Transform plane = GameObject.Find("Zhanbao(Clone)").transform.FindChild("plane");
        GameObject actionGameObject = plane.transform.FindChild("Button1").gameObject;
        Transform cameraParent = GameObject.Find("Camera").transform;
        GameObject guiderWindow = ViewTool.CreateButtonWindow(cameraParent, actionGameObject, Vector3.zero);

        Dictionary<string, GameObject> collectionGameObjects = ViewTool.collectAllGameObjects(guiderWindow);
        // After the window is built, its Guide child is given the same local position that the
        // plane has in its own parent.
        collectionGameObjects["Guide"].transform.localPosition = plane.transform.localPosition;
        return guiderWindow;
    }

    public void onOpen()
    {

    }

    public void onClose()
    {

    }

    public String getName()
    {
        return GuidesName.NEXT;
    }

    public void subscribeEvents(EventSystem eventSystem)
    {
        eventSystem.subscribeEvent((int)LocalMessageType.CC_GUIDE_CLICK_OPEN_NEXT, this);
        eventSystem.subscribeEvent((int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_NEXT, this);
    }

    public void handleEvent(EventObject eventObject)
    {
        switch (eventObject.m_eventId)
        {
            case (int)LocalMessageType.CC_GUIDE_CLICK_OPEN_NEXT:
                Debug.Log("CC_GUIDE_CLICK_OPEN_COLLECTLEVEL");
                // The four checks are separate if statements on the same unboxed int, so at most
                // one runs when the LevelWindowType values differ. Any other value opens nothing.
                if ((int)eventObject.m_eventData == LevelWindowType.COLLECTLEVEL)
                {
                    if (GuidesData.getSingleton().IsCanListen(GuidesState.CollectLevel))
                    {
                        GuideManager.getSingleton().openGuide(GuidesName.NEXT);
                    }
                }
                if ((int)eventObject.m_eventData == LevelWindowType.BATTLELEVEL)
                {
                    if (GuidesData.getSingleton().IsCanListen(GuidesState.BattleLevel))
                    {
                        GuideManager.getSingleton().openGuide(GuidesName.NEXT);
                    }
                }
                if ((int)eventObject.m_eventData == LevelWindowType.GIANTRUBBERDUCKLEVELSTATE)
                {
                    if (GuidesData.getSingleton().IsCanListen(GuidesState.GiantRubberDuckLevelState))
                    {
                        GuideManager.getSingleton().openGuide(GuidesName.NEXT);
                    }
                }
                if ((int)eventObject.m_eventData == LevelWindowType.MOTHERLEVELSTATE)
                {
                    if (GuidesData.getSingleton().IsCanListen(GuidesState.MotherLevelState))
                    {
                        GuideManager.getSingleton().openGuide(GuidesName.NEXT);
                    }
                }
                break;
            case (int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_NEXT:
                // The report is closed before any type check, so it closes even when the event
                // data matches no branch or IsCanListen fails.
                PlayerProperties.ppts.m_report.Close();
                if ((int)eventObject.m_eventData == LevelWindowType.COLLECTLEVEL)
                {
                    if (GuidesData.getSingleton().IsCanListen(GuidesState.CollectLevel))
                    {
                        Debug.Log("CC_GUIDE_CLICK_CLOSE_COLLECTLEVEL");
                        GuideManager.getSingleton().closeGuide(GuidesName.NEXT);
                        // The state is set to true only after closeGuide, and only for the window
                        // type that was passed in.
                        GuidesData.getSingleton().SetGuidesScript(GuidesState.CollectLevel, true);
                    }
                }
                if ((int)eventObject.m_eventData == LevelWindowType.BATTLELEVEL)
                {
                    if (GuidesData.getSingleton().IsCanListen(GuidesState.BattleLevel))
                    {
                        Debug.Log("CC_GUIDE_CLICK_CLOSE_COLLECTLEVEL");
                        GuideManager.getSingleton().closeGuide(GuidesName.NEXT);
                        GuidesData.getSingleton().SetGuidesScript(GuidesState.BattleLevel, true);
                    }
                }
                if ((int)eventObject.m_eventData == LevelWindowType.MOTHERLEVELSTATE)
                {
                    if (GuidesData.getSingleton().IsCanListen(GuidesState.MotherLevelState))
                    {
                        GuideManager.getSingleton().closeGuide(GuidesName.NEXT);
                        GuidesData.getSingleton().SetGuidesScript(GuidesState.MotherLevelState, true);
                    }
                }
                // Close handles the same four types as open in a different order. The order has no
                // effect, since the checks are independent.
                if ((int)eventObject.m_eventData == LevelWindowType.GIANTRUBBERDUCKLEVELSTATE)
                {
                    if (GuidesData.getSingleton().IsCanListen(GuidesState.GiantRubberDuckLevelState))
                    {
                        GuideManager.getSingleton().closeGuide(GuidesName.NEXT);
                        GuidesData.getSingleton().SetGuidesScript(GuidesState.GiantRubberDuckLevelState, true);
                    }
                }
                break;
        }
    }
}
