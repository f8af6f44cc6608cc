/*
 * Shows a click guide over the Shengji child of KaiShi under GuidesName.UPGRADE, gated on
 * GuidesState.Strengthen for both open and close.
 */
using System;
using UnityEngine;

public class ClickUpgradeGuideModel : EventObserver, GuideModule, Module
{
    public GameObject onCreate()
    {
        Transform cameraParent = GameObject.Find("Camera").transform;
        // This uses the same child name as ClickFreeUpgradeGuideModel but a different parent.
        // FindChild returns null if Shengji is absent, and .gameObject then throws.
        GameObject actionGameObject = GameObject.Find("KaiShi").transform.FindChild("Shengji").gameObject;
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
        return GuidesName.UPGRADE;
    }

    public void subscribeEvents(EventSystem eventSystem)
    {
        eventSystem.subscribeEvent((int)LocalMessageType.CC_GUIDE_CLICK_OPEN_UPGRADE, this);
        eventSystem.subscribeEvent((int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_UPGRADE, this);
    }

    public void handleEvent(EventObject eventObject)
    {
        switch (eventObject.m_eventId)
        {
            case (int)LocalMessageType.CC_GUIDE_CLICK_OPEN_UPGRADE:
                if (GuidesData.getSingleton().IsCanListen(GuidesState.Strengthen))
                {
                    GuideManager.getSingleton().openGuide(GuidesName.UPGRADE);
                }
                break;
            case (int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_UPGRADE:
                if (GuidesData.getSingleton().IsCanListen(GuidesState.Strengthen))
                {
                    // Closing does not call SetGuidesScript, so Strengthen keeps its current state
                    // here; the close handler in ClickFreeUpgradeGuideModel is what sets it to
                    // true.
                    GuideManager.getSingleton().closeGuide(GuidesName.UPGRADE);
                }
                break;
        }
    }
}
