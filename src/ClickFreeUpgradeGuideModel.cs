/*
 * Shows a click guide over the Shengji child of PlayerUP, opened and closed by events under
 * GuidesName.FREEUPGRADE. Both handlers require IsCanListen for GuidesState.Strengthen, the same
 * state that ClickUpgradeGuideModel checks.
 */
using Assets.Script;
using System;
using UnityEngine;

public class ClickFreeUpgradeGuideModel : EventObserver, GuideModule, Module
{
    public GameObject onCreate()
    {
        Transform cameraParent = GameObject.Find("Camera").transform;
        GameObject actionGameObject = GameObject.Find("PlayerUP").transform.FindChild("Shengji").gameObject;
        // Vector3.zero is passed as the third argument, as in most of these guides.
        return ViewTool.CreateButtonWindow(cameraParent, actionGameObject,Vector3.zero);
    }

    public void onOpen()
    {

    }

    public void onClose()
    {

    }

    public String getName()
    {
        return GuidesName.FREEUPGRADE;
    }

    public void subscribeEvents(EventSystem eventSystem)
    {
        eventSystem.subscribeEvent((int)LocalMessageType.CC_GUIDE_CLICK_OPEN_FREEUPGRADE, this);
        eventSystem.subscribeEvent((int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_FREEUPGRADE, this);
    }

    public void handleEvent(EventObject eventObject)
    {
        switch (eventObject.m_eventId)
        {
            case (int)LocalMessageType.CC_GUIDE_CLICK_OPEN_FREEUPGRADE:
                if (GuidesData.getSingleton().IsCanListen(GuidesState.Strengthen))
                {
                    GuideManager.getSingleton().openGuide(GuidesName.FREEUPGRADE);
                }
                break;
            case (int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_FREEUPGRADE:
                if (GuidesData.getSingleton().IsCanListen(GuidesState.Strengthen))
                {
                    GuideManager.getSingleton().closeGuide(GuidesName.FREEUPGRADE);
                    // Strengthen is set to true after the guide closes. ClickUpgradeGuideModel
                    // closes without doing this, so among these files Strengthen changes only on
                    // this path.
                    GuidesData.getSingleton().SetGuidesScript(GuidesState.Strengthen, true);
                }
                break;
        }
    }
}
