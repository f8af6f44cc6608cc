/*
 * Moves one enemy down the lane toward the player and handles the damage it takes. Start sets
 * per-kind speed and HP. Each frame, Update pulses the target marker and costs the player HP once
 * when the enemy passes z 7.95. It removes the enemy at z 6 and runs that kind's movement routine.
 * Damage arrives through Lessblood, either directly or through Blow, which delays the damage and
 * flags a knockback that OnBlow plays out. Lessblood switches the status between Hit and Die,
 * drops bombs or loot for some kinds, and on death updates the player's counters and spawns coins.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Monster;

public class Monsters : MonoBehaviour
{
	public delegate void BlowEvent();
    /// <summary>
    /// Assigned in Update for most kinds and then only tested for null; Update calls OnBlow
    /// directly. Niao, BaoZouNiao and FeiZhu never assign it, so no knockback plays for them.
    /// </summary>
    public Monsters.BlowEvent m_onBlow;
    public MonsterWho RunMonsterWho;
    public MonsterStatus RunMonsterStatus;
    public GameObject PlayerObject;
    /// <summary>
    /// Marker that pulses in scale. It shows only within 40 units of the player, or always for
    /// YaZi.
    /// </summary>
    public GameObject Mubiao;
    public int RunSpeed;
    /// <summary>
    /// Unit vector from the player to this monster, captured when an attack starts. Subtracting it
    /// moves the monster toward where the player was at that moment.
    /// </summary>
    public Vector3 AttackDirection = Vector3.zero;
    /// <summary>
    /// XHP keeps the HP value from before Start's per-kind overrides. Only YaZi's health bar reads
    /// it.
    /// </summary>
    public int HP;
    public int XHP;
    public Animation Amt;
    public TextAsset MonsterText;
    /// <summary>
    /// Set the first time the monster crosses z 7.95, so the player loses HP for that crossing only
    /// once.
    /// </summary>
    public bool DOTHPKey;
    /// <summary>
    /// XXKey is the pulse counter and XX is the step, either +1 or -1, that Update flips at the
    /// counter's bounds.
    /// </summary>
    public int XXKey;
    public int XX;
    public PlayerProperties ppts;
    /// <summary>
    /// Knockback velocity; OnBlow subtracts it from the position each frame, scaled by RunSpeed.
    /// </summary>
    private Vector3 m_blowPosition = Vector3.zero;
    /// <summary>
    /// Set by Blow; cleared by OnBlow when the knockback lands.
    /// </summary>
    private bool m_isBlow = false;
    /// <summary>
    /// Child objects by name; Lessblood fetches the XL_zhadan1 and XL_zhadan2 bomb children from
    /// it.
    /// </summary>
    private Dictionary<string, GameObject> m_dics;
	public UISlider HpSlider;
    void Start()
    {
        // Copied before the switch below, so kinds that force HP to 1 still keep the inspector
        // value in XHP.
        XHP = HP;
        ppts = GameObject.Find("PlayerProperties").GetComponent<PlayerProperties>();
        m_dics = ViewTool.collectAllGameObjects(this.gameObject);
		this.XX = 1;
		this.Mubiao.SetActive(false);
		this.Amt = base.gameObject.GetComponent<Animation>();
		// Kinds missing from this switch, such as BingZhu, keep the RunSpeed set in the inspector.
		// FeiZhu also keeps its inspector speed.
		switch (this.RunMonsterWho)
		{
		case MonsterWho.XiaoZhu:
			this.RunSpeed = 18;
			break;
		case MonsterWho.Niao:
			this.RunSpeed = 20;
			break;
		case MonsterWho.YeZhu:
			this.RunSpeed = 25;
			break;
		case MonsterWho.Niu:
			this.RunSpeed = 13;
			break;
		case MonsterWho.Yang:
			this.RunSpeed = 15;
			break;
		case MonsterWho.YaZi:
			this.RunSpeed = 2;
			// The YaZi health bar is created under the Anchor object, not under the monster. Every
			// path that removes the monster must therefore destroy the bar separately.
			HpSlider = ((GameObject)(Instantiate(Resources.Load("HP")))).GetComponent<UISlider>();
			HpSlider.transform.parent = GameObject.Find("Anchor").transform;
			HpSlider.transform.localScale = new Vector3(1, 1, 1);
			HpSlider.transform.localPosition = new Vector3(0f, 380, 0);
			// HP equals XHP at this point, so the integer division gives 1, a full bar.
			HpSlider.value = HP / XHP;
			print(HP + "xxxxx" + XHP);
			break;
		case MonsterWho.ZhaDanNiao:
			this.RunSpeed = 15;
			// The bomb birds and FeiZhu die from any single applied hit.
			this.HP = 1;
			break;
		case MonsterWho.BaoZouNiao:
			this.RunSpeed = 15;
			this.HP = 1;
			break;
		case MonsterWho.FeiZhu:
			this.HP = 1;
			break;
		}
    }
    void Update()
    {
        // With XX at +1 the counter climbs to 10, then XX flips and the counter falls back to 0.
        // The marker therefore grows 0.1 per axis for about ten frames, then shrinks for about
        // ten. The pulse is frame-rate dependent.
        this.XXKey += this.XX;
		if (this.XXKey >= 10)
		{
			this.XX = -this.XX;
		}
		if (this.XXKey <= 0)
		{
			this.XX = -this.XX;
		}
        Mubiao.transform.localScale += XX * new Vector3(0.1f, 0.1f, 0.1f);
		// BaoZouNiao and FeiZhu never cost the player HP by passing z 7.95. A Boss-tagged object
		// sets the flag but deals no damage.
		if (!this.DOTHPKey && this.RunMonsterWho != MonsterWho.BaoZouNiao && this.RunMonsterWho != MonsterWho.FeiZhu && base.transform.position.z <= 7.95)
		{
			this.DOTHPKey = true;
			if (!(base.gameObject.tag == "Boss"))
			{
				this.PlayerObject.GetComponent<Player>().DotHeroHp(1);
			}
		}
		// Destroy takes effect at the end of the frame, so the rest of this Update still runs for
		// the removed monster.
		if (base.transform.position.z <= 6f)
		{
            if (RunMonsterWho == MonsterWho.YaZi)
            {
                Destroy(HpSlider.gameObject);
            }
			UnityEngine.Object.Destroy(base.gameObject);
		}
		// The 40-unit radius matches the range check in Lessblood, so the marker is shown exactly
		// when a normal hit can land.
		if ((base.transform.position - this.PlayerObject.transform.position).magnitude < 40 || this.RunMonsterWho == MonsterWho.YaZi)
		{
			this.Mubiao.SetActive(true);
		}
		else
		{
			this.Mubiao.SetActive(false);
		}
		// No clip playing means a Hit or ATK clip has finished. A living monster then returns to
		// Run with a solid collider, which ends the Hit state that Lessblood set.
		if (!this.Amt.isPlaying && this.HP > 0)
		{
			this.RunMonsterStatus = MonsterStatus.Run;
			base.gameObject.collider.isTrigger = false;
			this.Amt.Play("Run");
		}
		// Picks the per-kind movement. BingZhu shares YeZhu's charge.
		switch (this.RunMonsterWho)
		{
		case MonsterWho.XiaoZhu:
            m_onBlow = new Monsters.BlowEvent(OnBlow);
			this.XiaoZhuRun();
			break;
		case MonsterWho.Niao:
			this.NiaoRun();
			break;
		case MonsterWho.YeZhu:
            m_onBlow = new Monsters.BlowEvent(OnBlow);
			this.YeZhuRun();
			break;
		case MonsterWho.BingZhu:
            m_onBlow = new Monsters.BlowEvent(OnBlow);
			this.YeZhuRun();
			break;
		case MonsterWho.Niu:
            m_onBlow = new Monsters.BlowEvent(OnBlow);
			this.NiuRun();
			break;
		case MonsterWho.Yang:
            m_onBlow = new Monsters.BlowEvent(OnBlow);
			this.YangRun();
			break;
		case MonsterWho.YaZi:
            m_onBlow = new Monsters.BlowEvent(OnBlow);
			this.YaZiRun();
			break;
		case MonsterWho.ZhaDanNiao:
            m_onBlow = new Monsters.BlowEvent(OnBlow);
			this.LoadMonsterZhaDanNiao();
			break;
		case MonsterWho.BaoZouNiao:
			this.LoadMonsterBaoZouNiao();
			break;
		case MonsterWho.FeiZhu:
			this.LoadMonsterFeiZhu();
			break;
		}
        // Non-null once any branch above has assigned it, and it stays assigned for the rest of
        // the monster's life.
        if (m_onBlow != null)
        {
            OnBlow();
        }
    }
    /// <summary>
    /// Charge: within 20 units while running, the monster fixes its direction and moves at twice
    /// RunSpeed, for example 36 units per second for XiaoZhu. When the ATK clip ends, Update resets
    /// it to Run, and the charge restarts if the player is still in range.
    /// </summary>
    private void XiaoZhuRun()
    {
        if ((this.transform.position - this.PlayerObject.transform.position).magnitude < 20f && this.RunMonsterStatus == MonsterStatus.Run)
        {
            this.AttackDirection = (this.transform.position - this.PlayerObject.transform.position).normalized;
            this.RunMonsterStatus = MonsterStatus.ATK;
            this.Amt.Play("ATK");
        }
        if (this.RunMonsterStatus == MonsterStatus.ATK && this.PlayerObject != null)
        {
            this.transform.position -= this.AttackDirection * (this.RunSpeed * 2 * Time.deltaTime);
        }
        else
        {
            // Hit, Die and Blow states fall through to RunJogging, which drifts the monster
            // backward.
            this.RunJogging();
        }
	}
	/// <summary>
	/// The direction is taken on the first Run frame and only while it is still zero, so Niao flies
	/// one straight line for its whole life. It plays ATK once within 13 units but never leaves the
	/// Run status.
	/// </summary>
	private void NiaoRun()
	{
		if (this.RunMonsterStatus == MonsterStatus.Run)
		{
			if (this.AttackDirection != Vector3.zero)
			{
				base.transform.position -= this.AttackDirection * (this.RunSpeed * Time.deltaTime);
				if ((this.transform.position - this.PlayerObject.transform.position).magnitude < 13f)
				{
					this.Amt.Play("ATK");
				}
			}
			else
			{
				this.AttackDirection = (this.transform.position - this.PlayerObject.transform.position).normalized;
			}
		}
		else
		{
			this.RunJogging();
		}
	}
	/// <summary>
	/// Same charge as XiaoZhuRun; used for both YeZhu and BingZhu.
	/// </summary>
	private void YeZhuRun()
	{
		if ((this.transform.position - this.PlayerObject.transform.position).magnitude < 20f && this.RunMonsterStatus == MonsterStatus.Run)
		{
			this.AttackDirection = (this.transform.position - this.PlayerObject.transform.position).normalized;
			this.RunMonsterStatus = MonsterStatus.ATK;
			this.Amt.Play("ATK");
		}
		if (this.RunMonsterStatus == MonsterStatus.ATK && this.PlayerObject != null)
		{
			this.transform.position -= this.AttackDirection * (this.RunSpeed * 2 * Time.deltaTime);
		}
		else
		{
			this.RunJogging();
		}
	}
	/// <summary>
	/// Niu only walks; it has no attack movement.
	/// </summary>
	private void NiuRun()
	{
		this.RunJogging();
	}
	/// <summary>
	/// Leap toward the player, starting within 16 units.
	/// </summary>
	private void YangRun()
	{
		if ((this.transform.position - this.PlayerObject.transform.position).magnitude < 16f && this.RunMonsterStatus == MonsterStatus.Run)
		{
			this.AttackDirection = (this.transform.position - this.PlayerObject.transform.position).normalized;
			// Subtracting a y of -2 lifts the monster. At RunSpeed 15 it starts climbing at 60
			// units per second, and since y gains 10 per second, the climb peaks after 0.2 seconds
			// and then falls.
			this.AttackDirection.y = -2f;
			this.RunMonsterStatus = MonsterStatus.ATK;
			this.Amt.Play("ATK");
		}
		if (this.RunMonsterStatus == MonsterStatus.ATK && this.PlayerObject != null)
		{
			if (this.transform.position.y > 0.4f)
			{
				this.AttackDirection.y += 10f * Time.deltaTime;
			}
			else
			{
				// Below height 0.4 the vertical component is zeroed, so the monster slides along
				// the ground.
				this.AttackDirection.y = 0f;
			}
			this.transform.position -= this.AttackDirection * (this.RunSpeed * 2 * Time.deltaTime);
		}
		else
		{
			this.RunJogging();
		}
	}
	/// <summary>
	/// Attack within 10 units of the player.
	/// </summary>
	private void YaZiRun()
	{
		if ((this.transform.position - this.PlayerObject.transform.position).magnitude < 10f && this.RunMonsterStatus == MonsterStatus.Run)
		{
			// The direction is kept from the first attack only. Later attacks reuse it even if the
			// player has moved.
			if (this.AttackDirection == Vector3.zero)
			{
				this.AttackDirection = (this.transform.position - this.PlayerObject.transform.position).normalized;
			}
			this.RunMonsterStatus = MonsterStatus.ATK;
			this.Amt.Play("ATK");
			// Costs the player 5 HP each time YaZi enters ATK. After each ATK clip it is back in
			// Run, so a player still in range is hit again.
			this.PlayerObject.GetComponent<Player>().DotHeroHp(5);
		}
		if (this.RunMonsterStatus == MonsterStatus.ATK && this.PlayerObject != null)
		{
			// Ten times RunSpeed, which is 20 units per second with YaZi's speed of 2.
			this.transform.position -= this.AttackDirection * (this.RunSpeed * 10 * Time.deltaTime);
		}
		else
		{
			this.RunJogging();
		}
	}
	/// <summary>
	/// Same charge as XiaoZhuRun, at twice RunSpeed within 20 units.
	/// </summary>
	private void LoadMonsterZhaDanNiao()
	{
		if ((this.transform.position - this.PlayerObject.transform.position).magnitude < 20f && this.RunMonsterStatus == MonsterStatus.Run)
		{
			this.AttackDirection = (this.transform.position - this.PlayerObject.transform.position).normalized;
			this.RunMonsterStatus = MonsterStatus.ATK;
			this.Amt.Play("ATK");
		}
		if (this.RunMonsterStatus == MonsterStatus.ATK && this.PlayerObject != null)
		{
			this.transform.position -= this.AttackDirection * (this.RunSpeed * 2 * Time.deltaTime);
		}
		else
		{
			this.RunJogging();
		}
	}
	private void LoadMonsterBaoZouNiao()
	{
		this.RunJogging();
	}
	private void LoadMonsterFeiZhu()
	{
		this.RunJogging();
	}
	/// <summary>
	/// Running moves toward -z at RunSpeed. Any other status drifts toward +z at 1 unit per second,
	/// so a hit monster backs off slightly.
	/// </summary>
	private void RunJogging()
	{
		if (this.RunMonsterStatus == MonsterStatus.Run)
		{
			this.transform.position += new Vector3(0f, 0f, -this.RunSpeed * Time.deltaTime);
		}
		else
		{
			this.transform.position += new Vector3(0f, 0f, 1f * Time.deltaTime);
		}
	}
    /// <summary>
    /// Applies ATK only when the monster is within 40 units of the player, when it is YaZi, or when
    /// isMiaosha is set. Otherwise the hit is dropped with no effect.
    /// </summary>
    public void Lessblood(int ATK, bool isMiaosha)
    {
        if ((base.transform.position - PlayerObject.transform.position).magnitude < 40 || RunMonsterWho == MonsterWho.YaZi || isMiaosha)
        {
            // HP is not clamped and may go below zero.
            HP -= ATK;
            GameObject hitEffect = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/New_XL_E_Hit"));
            if (RunMonsterWho == MonsterWho.YaZi)
            {
				hitEffect.transform.position = base.transform.position + new Vector3(0, 4, -10);
                // The float cast keeps the fraction; for example, 30 HP of 40 gives 0.75.
                HpSlider.value = (float)HP / XHP;
            }
            else
            {
                hitEffect.transform.position = base.transform.position + new Vector3(0, 1, 0);
            }

            if (HP <= 0)
            {
                RunMonsterStatus = MonsterStatus.Die;
            }
            else
            {
                RunMonsterStatus = MonsterStatus.Hit;
            }
            Amt.Play("Hit");
            // The name chosen here is used only for the death effect; Niu keeps the E_Hit_Niao
            // default.
            string e_hit = "E_Hit_Niao";
            switch (RunMonsterWho)
            {
                case MonsterWho.XiaoZhu:
                    e_hit = "E_Hit_Zhu";
                    break;
                case MonsterWho.Niao:
                    e_hit = "E_Hit_Niao";
                    break;
                case MonsterWho.YeZhu:
                    e_hit = "E_Hit_YeZhu";
                    break;
                case MonsterWho.Niu:
                    break;
                case MonsterWho.Yang:
                    e_hit = "E_Hit_Yang";
                    break;
                case MonsterWho.YaZi:
                    e_hit = "E_Hit_Niao";
                    break;
                case MonsterWho.ZhaDanNiao:
                    e_hit = "E_Hit_Niao";
                    // Only non-isMiaosha hits drop a bomb. The XL_zhadan1 child must be in m_dics,
                    // or the dictionary indexer throws.
                    if (!isMiaosha)
                    {
                         //爆炸
                        Monster.BombBird  boom = m_dics["XL_zhadan1"].AddComponent<Monster.BombBird>();
                        boom.SetStart(ppts);
                    }
                    break;

                case MonsterWho.BaoZouNiao:
                    e_hit = "E_Hit_Niao";
                    // The isMiaosha check means RagingBird's second pass of hits cannot chain
                    // another RagingBird.
                    if (!isMiaosha)
                    {
                        //爆炸
                        Monster.RagingBird boom = m_dics["XL_zhadan2"].AddComponent<Monster.RagingBird>();
                        boom.SetStart(ppts);
                    }
                    break;
                case MonsterWho.FeiZhu:
                    // FeiZhu drops loot on every applied hit, dead or not.
                    e_hit = "New_lihua";
                    {
                        GameObject jbObj = null;
                        Debug.Log("攻击飞猪！！！！！！！！！！！");
                        // Random.Range with int arguments excludes the maximum, so 3 to 9 drops.
                        int number = UnityEngine.Random.Range(3, 10);
                        for (int i = 0; i < number; i++)
                        {
                            // A roll of 0 to 5 gives a coin (60%), 6 to 8 gives one of four stones
                            // (30%), and 9 gives a diamond (10%).
                            int tmpRandom = UnityEngine.Random.Range(0, 10);
                            if (tmpRandom < 6)
                            { 
                                jbObj = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/XL_daoju_jinbi"), this.transform.position + new Vector3(0, 1.2f, 0), Quaternion.identity);
                                jbObj.name = "Coin";
                                // Each drop is launched upward with a force of 1000 to 1099 and
                                // scattered by up to 1000 along z.
                                jbObj.rigidbody.AddForce(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(1000, 1100), UnityEngine.Random.Range(-1f, 1f) * 1000);
                            } else if (tmpRandom < 9)
                            {
                                int tmpProps = UnityEngine.Random.Range(0, 4);
                                switch (tmpProps)
                                {
                                    case 0:
                                        jbObj = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/Props_Article_Greenstone"), this.transform.position + new Vector3(0, 1.2f, 0), Quaternion.identity);
                                        jbObj.name = "Props_Article_Greenstone";
                                        jbObj.rigidbody.AddForce(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(1000, 1100), UnityEngine.Random.Range(-1f, 1f) * 1000);
                                        break;
                                    case 1:
                                        jbObj = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/Props_Article_Purplestone"), this.transform.position + new Vector3(0, 1.2f, 0), Quaternion.identity);
                                        jbObj.name = "Props_Article_Purplestone";
                                        jbObj.rigidbody.AddForce(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(1000, 1100), UnityEngine.Random.Range(-1f, 1f) * 1000);
                                        break;
                                    case 2:
                                        jbObj = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/Props_Article_Redstone"), this.transform.position + new Vector3(0, 1.2f, 0), Quaternion.identity);
                                        jbObj.name = "Props_Article_Redstone";
                                        jbObj.rigidbody.AddForce(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(1000, 1100), UnityEngine.Random.Range(-1f, 1f) * 1000);
                                        break;
                                    case 3:
                                        jbObj = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/Props_Article_Yellowstone"), this.transform.position + new Vector3(0, 1.2f, 0), Quaternion.identity);
                                        jbObj.name = "Props_Article_Yellowstone";
                                        jbObj.rigidbody.AddForce(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(1000, 1100), UnityEngine.Random.Range(-1f, 1f) * 1000);
                                        break;
                                }
                            } else if (tmpRandom < 10)
                            {
                                jbObj = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/Props_Money_Diamond"), this.transform.position + new Vector3(0, 1.2f, 0), Quaternion.identity);
                                jbObj.name = "Props_Money_Diamond";
                                jbObj.rigidbody.AddForce(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(1000, 1100), UnityEngine.Random.Range(-1f, 1f) * 1000);
                            }
                        }
                    }
                    break;
            }
            // Death is handled after the status and effects above are set, so a killed monster
            // still plays its hit reaction first.
            if (HP <= 0)
            {
                // In battle levels, killing the kind named by MonstersATKID is reported to the
                // player.
                if (ppts.LevelType == LevelWindowType.BATTLELEVEL && ppts.MonstersATKID == RunMonsterWho.ToString())
                {
                    PlayerObject.GetComponent<Player>().GuoGuanMonstersSet();
                }
                // Counts every kill, including isMiaosha ones.
                PlayerObject.GetComponent<Player>().Srg.ShaGuaiNember++;

                // Only non-isMiaosha kills increase the consecutive count.
                if (!isMiaosha && PlayerObject)
                {
                    PlayerObject.GetComponent<Player>().ConsecutiveNumber++;
                }
                // YaZi also reports to GuoGuanMonstersSet, which can run twice if YaZi is the
                // battle target as well. It drops 20 coins with a wider x spread of up to 200.
                if (RunMonsterWho == MonsterWho.YaZi)
                {
                    Destroy(HpSlider.gameObject);
                    PlayerObject.GetComponent<Player>().GuoGuanMonstersSet();
                    for (int i = 0; i < 20; i++)
                    {
                        GameObject jbObj = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/XL_daoju_jinbi"));
                        jbObj.name = "Coin";
                        jbObj.transform.position = base.transform.position + new Vector3(0, 1.2f, 0);
                        jbObj.rigidbody.AddForce(UnityEngine.Random.Range(-1f, 1f) * 200, UnityEngine.Random.Range(1000, 1100), UnityEngine.Random.Range(-1f, 1f) * 1000);
                    }
                }
                else
                {
                    GameObject jbObj = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/XL_daoju_jinbi"));
                    jbObj.name = "Coin";
                    jbObj.transform.position = base.transform.position + new Vector3(0, 1.2f, 0);
                    jbObj.rigidbody.AddForce(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(1000, 1100), UnityEngine.Random.Range(-1f, 1f) * 1000);
                }
                // The death effect uses the name picked in the switch above.
                GameObject dieEffect = (GameObject)Instantiate(Resources.Load("SpecialEfficacy/" + e_hit));
                dieEffect.transform.position = this.transform.position;
                UnityEngine.Object.Destroy(base.gameObject);
            }
            // Runs after every applied hit, including a fatal one. It stays a trigger until Update
            // sees no clip playing and restores the solid collider.
            base.gameObject.collider.isTrigger = true;
        }
    }

    /// <summary>
    /// Knockback. On a Run frame with m_isBlow set, it picks a velocity with z of -0.5 and y of -3
    /// to -6. Subtracting that moves the monster up and toward +z. For example, y -5 at RunSpeed 18
    /// rises at 90 units per second and peaks after 0.5 seconds. A Hit status from the delayed
    /// Lessblood pauses the arc, and Update's return to Run restarts it with a new y.
    /// </summary>
    private void OnBlow()
    {
        if ((this.RunMonsterStatus == MonsterStatus.Run) && m_isBlow)
        {
            m_blowPosition = new Vector3(0, 0, -0.5f);
            m_blowPosition.y = -UnityEngine.Random.Range(3, 7);
            this.RunMonsterStatus = MonsterStatus.Blow;
        }
        if (this.RunMonsterStatus == MonsterStatus.Blow && m_isBlow)
        {
            if (this.transform.position.y > 0.4f)
            {
                m_blowPosition.y += 10f * Time.deltaTime;
            }
            else
            {
                m_blowPosition.y = 0f;
            }
            this.transform.position -= m_blowPosition * (this.RunSpeed * 1 * Time.deltaTime);

            // Landing snaps the height to 0.5 and ends the knockback.
            if (this.transform.position.y <= 0.5f)
            {
                this.transform.position = new Vector3(this.transform.position.x, 0.5f, this.transform.position.z);
                this.RunMonsterStatus = MonsterStatus.Run;
                m_isBlow = false;
            }
        }
    }

	/// <summary>
	/// Sets the knockback flag at once but applies the damage only after time seconds. If the
	/// monster is destroyed first, the coroutine stops with it and the damage is never applied.
	/// </summary>
	public void Blow(float time,int ATK, bool isMiaosha = false)
	{
        m_isBlow = true;
        StartCoroutine(WaitLessblood(time, ATK, isMiaosha));
    }

    private IEnumerator WaitLessblood(float time, int ATK, bool isMiaosha = false)
    {
        yield return new WaitForSeconds(time);
        Lessblood(ATK, isMiaosha);
    }
}
