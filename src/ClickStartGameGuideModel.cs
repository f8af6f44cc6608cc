/*
 * Shows a click guide over the PlayGame object under GuidesName.CLICKSTARTGAME. Open and close are
 * gated on GuidesState.StartGame, and close sets StartGame to true once the guide is closed.
 */
using System;
using UnityEngine;

public class ClickStartGameGuideModel : EventObserver, GuideModule, Module
{
    public GameObject onCreate()
    {
        Transform cameraParent = GameObject.Find("Camera").transform;
        // GameObject.Find searches the whole scene by name and returns null if nothing matches.
        // The object is used directly, with no child lookup.
        GameObject actionGameObject =  GameObject.Find("PlayGame");
        return ViewTool.CreateButtonWindow(cameraParent, actionGameObject, Vector3.zero);
    }

    public void onOpen()
    {

    }

    public void onClose()
    {

    }

    public String getName()
    {
        return GuidesName.CLICKSTARTGAME;
    }

    public void subscribeEvents(EventSystem eventSystem)
    {
        eventSystem.subscribeEvent((int)LocalMessageType.CC_GUIDE_CLICK_OPEN_STARTGAME, this);
        eventSystem.subscribeEvent((int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_STARTGAME, this);
    }

    public void handleEvent(EventObject eventObject)
    {
        switch (eventObject.m_eventId)
        {
            case (int)LocalMessageType.CC_GUIDE_CLICK_OPEN_STARTGAME:
                if (GuidesData.getSingleton().IsCanListen(GuidesState.StartGame))
                {
                    GuideManager.getSingleton().openGuide(GuidesName.CLICKSTARTGAME);
                }
                // This is logged after the gate, so it is written whether or not the guide opened.
                Debug.Log("CC_GUIDE_CLICK_OPEN_STARTGAME");
                break;
            case (int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_STARTGAME:
                Debug.Log("CC_GUIDE_CLICK_CLOSE_STARTGAME");
                if (GuidesData.getSingleton().IsCanListen(GuidesState.StartGame))
                {
                    GuideManager.getSingleton().closeGuide(GuidesName.CLICKSTARTGAME);
                    // The state is set after closeGuide, in the same order as the other guides
                    // that set their state on close.
                    GuidesData.getSingleton().SetGuidesScript(GuidesState.StartGame, true);
                }
                break;
        }
    }
}
