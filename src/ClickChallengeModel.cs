/*
 * Shows a click guide over the Button2 child of the GuanKaXuanZhe object, opened and closed
 * through events. subscribeEvents registers this observer for one open message and one close
 * message, and handleEvent routes them to GuideManager under GuidesName.CHALLENGE, the same name
 * getName returns. Opening depends on the event data naming a level window type whose GuidesState
 * passes IsCanListen.
 */
using Assets.Script;
using System;
using UnityEngine;

public class ClickChallengeModel : EventObserver, GuideModule, Module
{
    public GameObject onCreate()
    {
        // FindChild returns null when no child has that name, so .gameObject would then throw;
        // both scene objects must exist before the guide is created.
        GameObject actionGameObject = GameObject.Find("GuanKaXuanZhe").transform.FindChild("Button2").gameObject;
        Transform cameraParent = GameObject.Find("Camera").transform;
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
        return GuidesName.CHALLENGE;
    }

    public void subscribeEvents(EventSystem eventSystem)
    {
        eventSystem.subscribeEvent((int)LocalMessageType.CC_GUIDE_CLICK_OPEN_CHALLENGE, this);
        eventSystem.subscribeEvent((int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_CHALLENGE, this);
    }

    public void handleEvent(EventObject eventObject)
    {
        switch (eventObject.m_eventId)
        {
            case (int)LocalMessageType.CC_GUIDE_CLICK_OPEN_CHALLENGE:
                Debug.Log("CC_GUIDE_CLICK_OPEN_COLLECTLEVEL");
                // The unboxing cast throws unless m_eventData holds a boxed int. COLLECTLEVEL and
                // BATTLELEVEL each check their own GuidesState.
                if ((int)eventObject.m_eventData == LevelWindowType.COLLECTLEVEL)
                {
                    if (GuidesData.getSingleton().IsCanListen(GuidesState.CollectLevel))
                    {
                        GuideManager.getSingleton().openGuide(GuidesName.CHALLENGE);
                    }
                }
                if ((int)eventObject.m_eventData == LevelWindowType.BATTLELEVEL)
                {
                    if (GuidesData.getSingleton().IsCanListen(GuidesState.BattleLevel))
                    {
                        GuideManager.getSingleton().openGuide(GuidesName.CHALLENGE);
                    }
                }
                break;
            case (int)LocalMessageType.CC_GUIDE_CLICK_CLOSE_CHALLENGE:
                Debug.Log("CC_GUIDE_CLICK_CLOSE_COLLECTLEVEL");
                // Closing checks neither the event data nor IsCanListen, and sets no state.
                GuideManager.getSingleton().closeGuide(GuidesName.CHALLENGE);
                break;
        }
    }
}
