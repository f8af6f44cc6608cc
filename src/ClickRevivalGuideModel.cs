/*
 * Shows a click guide over Button1 on the plane of Zhanbao(Clone) under GuidesName.REVIVAL, built
 * the same way as the ClickNextModel window. Open and close are both gated on GuidesState.Revival,
 * and close sets that state to true after the guide is closed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ClickRevivalGuideModel : EventObserver, GuideModule, Module
{
    public GameObject onCreate()
    {
        Transform plane = GameObject.Find("Zhanbao(Clone)").transform.FindChild("plane");
        GameObject actionGameObject = plane.transform.FindChild("Button1").gameObject;
        Transform cameraParent = GameObject.Find("Camera").transform;
        GameObject guiderWindow = ViewTool.CreateButtonWindow(cameraParent, actionGameObject, Vector3.zero);

        Dictionary<string, GameObject> collectionGameObjects = ViewTool.collectAllGameObjects(guiderWindow);
        // Moves the window's Guide child to the plane's local position. The key throws
        // KeyNotFoundException if the window has no object named Guide.
        collectionGameObjects["Guide"].transform.localPosition = plane.transform.localPosition;
        return guiderWindow;
    }

    public void onOpen()
    {
        
    }

    public void onClose()
    {
        // The report is closed here in onClose, whereas ClickNextModel closes it inside
        // handleEvent.
        PlayerProperties.ppts.m_report.Close();
    }

    public String getName()
    {
        return GuidesName.REVIVAL;
    }

    public void subscribeEvents(EventSystem eventSystem)
    {
        eventSystem.subscribeEvent((int)LocalMessageType.CC_GUIDE_CLICK_OPEN_REVIVAL, this);
        eventSystem.subscribeEvent((int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_REVIVAL, this);
    }

    public void handleEvent(EventObject eventObject)
    {
        switch (eventObject.m_eventId)
        {
            case (int)LocalMessageType.CC_GUIDE_CLICK_OPEN_REVIVAL:
                if (GuidesData.getSingleton().IsCanListen(GuidesState.Revival))
                {
                    GuideManager.getSingleton().openGuide(GuidesName.REVIVAL);
                    
                }
                break;
            case (int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_REVIVAL:
                // This is logged before the gate, so the message appears even when IsCanListen
                // fails.
                Debug.Log("CC_GUIDE_CLICK_CLOSE_REVIVAL");
                if (GuidesData.getSingleton().IsCanListen(GuidesState.Revival))
                {
                    GuideManager.getSingleton().closeGuide(GuidesName.REVIVAL);
                    GuidesData.getSingleton().SetGuidesScript(GuidesState.Revival, true);
                }
                break;
        }
    }
}
