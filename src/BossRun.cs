using UnityEngine;

/// <summary>
/// The mother-in-law boss: every 3 s while the run is in its boss state she throws a bomb into a
/// random lane. A red `zhadan` that reaches the runner is kicked back and hurts her by
/// ppts.BombATK; a black `zhadanhei` (one throw in three) hurts the runner. At zero health she
/// counts toward the level goal, her bombs vanish and she leaves; the run turns back to parkour
/// for the next one unless the goal is met.
/// </summary>
public class BossRun : MonoBehaviour
{
    private int HP;
    private float m_throwTime;
    private Player PL;

    void Start()
    {
        PL = Player.MyStaticPlayer;
        HP = PlayerProperties.ppts.YueMuHP;
    }

    void Update()
    {
        if (HP <= 0 || PL.GamePlayStatus != PlayStatus.Boss || PL.HP <= 0 || PL.Srg.guoguan)
        {
            return;
        }
        m_throwTime += Time.deltaTime;
        if (m_throwTime < 3f)
        {
            return;
        }
        m_throwTime = 0;
        string kind = Random.Range(0, 3) == 0 ? "zhadanhei" : "zhadan";
        GameObject bomb = (GameObject)Instantiate(Resources.Load(kind));
        bomb.name = kind;
        bomb.transform.position = transform.position;
        ZhaDan zd = bomb.GetComponent<ZhaDan>();
        zd.srg = PL.Srg;
        zd.Bossobject = gameObject;
        zd.BossVector3 = transform.position;
        zd.PositionX = Random.Range(-1, 2) * 3f;
        zd.ATK = PlayerProperties.ppts.BombATK;
    }

    public void DotHp(int atk)
    {
        if (HP <= 0)
        {
            return;
        }
        HP -= atk;
        if (HP > 0)
        {
            return;
        }
        PL.GuoGuanMonstersSet();
        PL.Srg.ShaGuaiNember++;
        PL.GamePlayStatus = PlayStatus.BossToParkour;
        foreach (GameObject bomb in GameObject.FindGameObjectsWithTag("zhadan"))
        {
            Destroy(bomb);
        }
        iTween.MoveTo(gameObject, iTween.Hash("x", 100, "time", 1.5f));
        Invoke("Leave", 1.5f);
    }

    void Leave()
    {
        if (PL.GuoGuanMonsters < PL.GuoGuanTiaoJian)
        {
            PL.GamePlayStatus = PlayStatus.Parkour;
            PL.Srg.SceneLoadMessageSet();
        }
        Destroy(gameObject);
    }
}
