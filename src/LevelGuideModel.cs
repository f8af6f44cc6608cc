using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The in-run tip on event 17 (payload LevelType): while that level type's guide step is pending it
/// shows the level goal over the run and freezes time; a click on it closes it and restores time.
/// The step itself is passed on the win report's Next (ClickNextModel), so the tip returns in
/// every such level until then.
/// </summary>
public class LevelGuideModel : EventObserver, GuideModule, Module
{
    /// <summary>
    /// The tip while it shows, else null; PlayerProperties keeps time frozen while it is set.
    /// </summary>
    public GameObject m_gameObject;

    private static readonly GuidesState[] ms_states = { GuidesState.Null, GuidesState.CollectLevel, GuidesState.BattleLevel, GuidesState.MotherLevelState, GuidesState.GiantRubberDuckLevelState };

    public GameObject onCreate()
    {
        PlayerProperties ppts = PlayerProperties.ppts;
        m_gameObject = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI/LevelGuideWindow")) as GameObject;
        m_gameObject.name = "LevelGuideWindow";
        m_gameObject.transform.parent = GameObject.Find("Anchor").transform;
        m_gameObject.transform.localPosition = Vector3.zero;
        m_gameObject.transform.localScale = Vector3.one;
        Dictionary<string, GameObject> dic = ViewTool.collectAllGameObjects(m_gameObject);
        string[] goals = { "", "收集" + ppts.CollectionNumber + "个物品", "杀死" + ppts.MonstersNumber + "只怪物", "智斗" + ppts.YueMuNumber + "岳母", "杀死" + ppts.BossNumber + "个大黄鸭" };
        dic["LevelGoal"].SetActive(true);
        dic["LevelGoal"].GetComponent<UILabel>().text = "关卡目标：" + goals[ppts.LevelType];
        m_gameObject.GetComponent<UIButton>().onClick.Add(new EventDelegate(() => { GuideManager.getSingleton().closeGuide(GuidesName.LEVEL); }));
        return m_gameObject;
    }

    public void onOpen()
    {
        Time.timeScale = 0f;
    }

    public void onClose()
    {
        m_gameObject = null;
        Time.timeScale = 1f;
    }

    public String getName()
    {
        return GuidesName.LEVEL;
    }

    public void subscribeEvents(EventSystem eventSystem)
    {
        eventSystem.subscribeEvent((int)LocalMessageType.CC_GUIDE_CLICK_OPEN_LEVEL, this);
    }

    public void handleEvent(EventObject eventObject)
    {
        int levelType = (int)eventObject.m_eventData;
        if (levelType >= LevelWindowType.COLLECTLEVEL && levelType <= LevelWindowType.GIANTRUBBERDUCKLEVELSTATE && GuidesData.getSingleton().IsCanListen(ms_states[levelType]))
        {
            GuideManager.getSingleton().openGuide(GuidesName.LEVEL);
        }
    }
}
