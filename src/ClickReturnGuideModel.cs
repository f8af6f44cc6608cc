/*
 * Shows a click guide over the Back child of the Money object under GuidesName.RETURN, gated on
 * GuidesState.ReturnState for both open and close. Closing also sets ReturnState to true after the
 * guide is closed.
 */
using System;
using UnityEngine;

public class ClickReturnGuideModel : EventObserver, GuideModule, Module
{
    public GameObject onCreate()
    {
        Transform cameraParent = GameObject.Find("Camera").transform;
        GameObject actionGameObject = GameObject.Find("Money").transform.FindChild("Back").gameObject;
        // The other guides here pass Vector3.zero, but this one passes (0, 319, 0) as the third
        // argument to CreateButtonWindow.
        return ViewTool.CreateButtonWindow(cameraParent, actionGameObject, new Vector3(0, 319, 0));
    }

    public void onOpen()
    {
      
    }

    public void onClose()
    {

    }

    public  String getName()
    {
        return GuidesName.RETURN;
    }

    public void subscribeEvents(EventSystem eventSystem)
    {
        eventSystem.subscribeEvent((int)LocalMessageType.CC_GUIDE_CLICK_OPEN_RETURN, this);
        eventSystem.subscribeEvent((int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_RETURN, this);
    }

    public void handleEvent(EventObject eventObject)
    {
        switch (eventObject.m_eventId)
        {
            case (int)LocalMessageType.CC_GUIDE_CLICK_OPEN_RETURN:
                // The log runs before the gate, so it appears even when the guide does not open;
                // on close, the log is inside the gate.
                Debug.Log("CC_GUIDE_CLICK_OPEN_RETURN");
                if (GuidesData.getSingleton().IsCanListen(GuidesState.ReturnState))
                {
                    GuideManager.getSingleton().openGuide(GuidesName.RETURN);
                }
                break;
            case (int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_RETURN:
                if (GuidesData.getSingleton().IsCanListen(GuidesState.ReturnState))
                {
                    Debug.Log("CC_GUIDE_CLICK_CLOSE_RETURN");
                    GuideManager.getSingleton().closeGuide(GuidesName.RETURN);
                    GuidesData.getSingleton().SetGuidesScript(GuidesState.ReturnState, true);
                }
                break;
        }
    }
}
