/// <summary>
/// Which guide steps the player has passed, one script per GuidesState; saved through
/// PlayerProperties' GuidesState keys.
/// </summary>
public class GuidesData : Singleton<GuidesData>
{
    public class GuidesScript
    {
        public bool m_isThrough;
    }

    private GuidesScript[] m_scripts = new GuidesScript[(int)GuidesState.GiantRubberDuckLevelState + 1];

    public GuidesData()
    {
        for (int i = 0; i < m_scripts.Length; i++)
        {
            m_scripts[i] = new GuidesScript();
        }
    }

    /// <summary>
    /// datas[i] is the saved state of step i + 1 (GuidesState1 is StartGame); 1 means passed.
    /// </summary>
    public void SetDatas(int[] datas)
    {
        for (int i = 0; i < datas.Length && i + 1 < m_scripts.Length; i++)
        {
            m_scripts[i + 1].m_isThrough = datas[i] == 1;
        }
    }

    public GuidesScript GetGuidesScript(GuidesState state)
    {
        return m_scripts[(int)state];
    }

    public void SetGuidesScript(GuidesState state, bool isThrough)
    {
        m_scripts[(int)state].m_isThrough = isThrough;
        PlayerProperties.ppts.H_BuyDaoJu("GuidesState" + (int)state, isThrough ? 1 : 0);
    }

    /// <summary>
    /// A step listens while it is not passed and the step before it is; StartGame has none before
    /// it, and the two boss level steps stand alone.
    /// </summary>
    public bool IsCanListen(GuidesState state)
    {
        if (GetGuidesScript(state).m_isThrough)
        {
            return false;
        }
        if (state == GuidesState.StartGame || state == GuidesState.MotherLevelState || state == GuidesState.GiantRubberDuckLevelState)
        {
            return true;
        }
        return GetGuidesScript(state - 1).m_isThrough;
    }
}
