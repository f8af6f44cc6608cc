/*
 * Runs a timed reward panel backed by shared PlayerProperties state. Open builds one node per
 * non-zero reward in a Reward_pages row, which is chosen by day (capped at 7) and claim index
 * (capped at 5). The first button calls whatever callback SetRewardData last stored. A claim goes
 * through only when WhatTime has run out and WhatCount is below six. It grants every shown node,
 * raises WhatCount, reopens the shared reward view and starts the next, longer wait. The second
 * button asks for confirmation through the shared tip, and Reward2Button then charges 156 gems for
 * a fixed bundle. RewardScript wraps each instantiated node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LocalModels;
using LocalModels.Bean;
using UnityEngine;
public class RewardViewModule : ViewModule
{
	public UIButton m_closeButton;
	public UIButton m_reward1;
	public UIButton m_reward2;
	public GameObject m_grid1;
	public UIGrid m_grid2;
	/// <summary>
	/// Open uses this day and claim index to pick the table row, so with these defaults the first
	/// Open shows day 1's second row.
	/// </summary>
	public int m_whatDay = 1;
	public int m_manyTimes = 2;
	public List<RewardScript> m_rewardScripts;
	public UILabel m_time;
	/// <summary>
	/// Becomes false only through SetRewardData(1); OnNotGetEvent also rewrites it.
	/// </summary>
	public bool m_isGeneralGet = true;
	/// <summary>
	/// The first reward button runs this callback, and every SetRewardData call replaces it.
	/// </summary>
	public EventDelegate.Callback m_rewardEvent;
	public RewardViewModule(string path) : base(path)
	{
	}
	public override void OnCreate()
	{
		// Each key looked up below must name an object under LocalObject, or the indexer throws
		// KeyNotFoundException before the buttons are wired.
		Dictionary<string, GameObject> dictionary = ViewTool.collectAllGameObjects(this.LocalObject);
		this.m_closeButton = dictionary["ColosButton"].GetComponent<UIButton>();
		this.m_reward1 = dictionary["continue"].GetComponent<UIButton>();
		this.m_reward2 = dictionary["buy"].GetComponent<UIButton>();
		this.m_grid1 = dictionary["grid1"];
		this.m_grid2 = dictionary["grid2"].GetComponent<UIGrid>();
		this.m_time = dictionary["time"].GetComponent<UILabel>();
		this.m_closeButton.onClick.Add(new EventDelegate(this.OnClickCloseButton));
		this.m_reward1.onClick.Add(new EventDelegate(this.OnClickReward1Button));
		this.m_reward2.onClick.Add(new EventDelegate(this.OnClickReward2Button));
	}
	public void SetTime(float timeSpan)
	{
		if (this.m_time != null)
		{
			// Truncates to whole seconds and formats them as hh:mm:ss, e.g. 3725.9 gives 01:02:05.
			// Hours do not wrap, so 100000 shows 27:46:40.
			this.m_time.text = ((int)timeSpan / 3600).ToString("00") + ":" + ((int)timeSpan % 3600 / 60).ToString("00") + ":" + ((int)timeSpan % 3600 % 60).ToString("00");
		}
	}
	/// <summary>
	/// An isGet of 0 makes the button only log, and any other value makes it try a claim. The label
	/// gets the completion text for 2, the claim text for 1 and the waiting text otherwise.
	/// </summary>
	public void SetRewardData(int isGet)
	{
		if (isGet == 0)
		{
			this.m_rewardEvent = new EventDelegate.Callback(this.OnGetEvent);
		}
		else
		{
			this.m_rewardEvent = new EventDelegate.Callback(this.OnNotGetEvent);
		}
		// Uses UnityEngine.Object's bool conversion, so a destroyed button is skipped as well as a
		// null one.
		if (this.m_reward1)
		{
			if (isGet == 2)
			{
				this.m_reward1.GetComponentInChildren<UILabel>().text = "全部领取完成";
			}
			else
			{
				this.m_reward1.GetComponentInChildren<UILabel>().text = ((isGet != 1) ? "请等待" : "领 取");
			}
		}
		this.m_isGeneralGet = isGet != 1;
	}
	private void OnGetEvent()
	{
		Debug.Log("已领取");
	}
	private void OnNotGetEvent()
	{
		Debug.Log("领 取");
		// Six claims is the cap; once WhatCount reaches it, clicks do nothing.
		if (PlayerProperties.ppts.WhatCount >= 6)
		{
			return;
		}
		// A claim is allowed only after the shared countdown has reached zero.
		if (PlayerProperties.ppts.WhatTime <= 0f)
		{
			this.m_isGeneralGet = true;
			// Swaps the button to the log-only OnGetEvent, so repeated clicks cannot claim again
			// until SetRewardData is called with a non-zero value.
			this.SetRewardData(0);
			PlayerProperties.ppts.WhatCount++;
			this.m_whatDay = PlayerProperties.ppts.WhatDay;
			this.m_manyTimes = PlayerProperties.ppts.WhatCount;
			if (this.m_manyTimes >= 5)
			{
				this.m_manyTimes = 5;
				this.m_isGeneralGet = true;
			}
			else
			{
				// WhatTime is still at or below zero here, so this stores false.
				this.m_isGeneralGet = PlayerProperties.ppts.WhatTime > 0f;
			}
			for (int i = 0; i < this.m_rewardScripts.Count; i++)
			{
				// Grants what the current nodes show, using each icon's sprite name as the item
				// key and the count stored by SetNumber. It reads m_rewardScripts before the
				// reward view is reopened.
				PlayerProperties.ppts.H_BuyDaoJu(this.m_rewardScripts[i].m_icon.spriteName, this.m_rewardScripts[i].m_iconnember);
			}
			Debug.Log(this.m_manyTimes);
			PlayerProperties.ppts.m_reward.Open();
			if (PlayerProperties.ppts.WhatCount >= 6)
			{
				this.SetRewardData(2);
			}
			else
			{
				// The wait grows with the count: after the third claim WhatTime becomes 3*2*60 =
				// 360, which SetTime shows as 00:06:00.
				PlayerProperties.ppts.WhatTime = PlayerProperties.ppts.WhatCount * 2 * 60;
			}
		}
	}
	public void SetTimeActive(bool active)
	{
		if (this.m_time != null)
		{
			this.m_time.gameObject.SetActive(active);
		}
	}
	public override void Open()
	{
		base.Open();
		// Rebuilds the nodes for the stored day and index, then points the button at the log-only
		// callback again.
		this.CreateRewardScripts(this.m_whatDay, this.m_manyTimes, this.m_isGeneralGet);
		this.SetRewardData(0);
	}
	public bool isOpen()
	{
		// Unity's null check makes a destroyed LocalObject report false. activeSelf ignores
		// whether parent objects are active.
		return !(this.LocalObject == null) && this.LocalObject.activeSelf;
	}
	private void CreateRewardScripts(int whatDay, int manyTimes, bool isGeneralGet)
	{
		// Both inputs are capped, so a day past 7 or an index past 5 reuses the last day's rows.
		if (whatDay >= 7)
		{
			whatDay = 7;
		}
		if (manyTimes >= 5)
		{
			manyTimes = 5;
		}
		if (this.m_rewardScripts != null)
		{
			for (int i = 0; i < this.m_rewardScripts.Count; i++)
			{
				this.m_rewardScripts[i].DestroyLocal();
			}
		}
		this.m_grid1.GetComponent<UIGrid>().repositionNow = true;
		this.m_grid1.GetComponent<UIGrid>().Reposition();
		this.m_rewardScripts = new List<RewardScript>();
		IList<Reward_pages> allElements = Singleton<LocalModelManager>.getSingleton().GetReward_pagesModelInstance().GetAllElements();
		this.SetRewardData(0);
		// Keeps that day's rows in table order and takes the manyTimes-th one, e.g. whatDay 9 and
		// manyTimes 3 become day 7 and its third row. A manyTimes of 0, or of more than the number
		// of matching rows, throws ArgumentOutOfRangeException.
		Reward_pages reward_pages = (from c in allElements
		where c.sigintime == whatDay
		select c).ToList<Reward_pages>()[manyTimes - 1];
		// Each of the four slots becomes a node only when its count is non-zero, so a row can show
		// from zero to four rewards.
		if (reward_pages.nodenumber1 != 0)
		{
			RewardScript rewardScript = RewardScript.Builder(this.m_grid1);
			rewardScript.SetIcon(reward_pages.nodename1);
			rewardScript.SetNumber(reward_pages.nodenumber1);
			this.m_rewardScripts.Add(rewardScript);
		}
		if (reward_pages.nodenumber2 != 0)
		{
			RewardScript rewardScript = RewardScript.Builder(this.m_grid1);
			rewardScript.SetIcon(reward_pages.nodename2);
			rewardScript.SetNumber(reward_pages.nodenumber2);
			this.m_rewardScripts.Add(rewardScript);
		}
		if (reward_pages.nodenumber3 != 0)
		{
			RewardScript rewardScript = RewardScript.Builder(this.m_grid1);
			rewardScript.SetIcon(reward_pages.nodename3);
			rewardScript.SetNumber(reward_pages.nodenumber3);
			this.m_rewardScripts.Add(rewardScript);
		}
		if (reward_pages.nodenumber4 != 0)
		{
			RewardScript rewardScript = RewardScript.Builder(this.m_grid1);
			rewardScript.SetIcon(reward_pages.nodename4);
			rewardScript.SetNumber(reward_pages.nodenumber4);
			this.m_rewardScripts.Add(rewardScript);
		}
		// Repositions again after the new nodes are parented, so the grid lays them out.
		this.m_grid1.GetComponent<UIGrid>().repositionNow = true;
		this.m_grid1.GetComponent<UIGrid>().Reposition();
	}
	public override void Close()
	{
		base.Close();
		// Destroys the node objects but keeps the list; the next Open replaces it.
		for (int i = 0; i < this.m_rewardScripts.Count; i++)
		{
			this.m_rewardScripts[i].DestroyLocal();
		}
	}
	public void OnClickCloseButton()
	{
		this.Close();
		Debug.Log("OnClickCloseButton");
	}
	public void OnClickReward1Button()
	{
		if (this.m_rewardEvent != null)
		{
			this.m_rewardEvent();
		}
	}
	public void OnClickReward2Button()
	{
		Debug.Log("OnClickReward2Button");
		PlayerProperties.ppts.m_chooseTip.Open();
		// Shows the paid-bundle prompt, with each '#' turned into a line break. The price in the
		// text matches the 156 that Reward2Button checks.
		PlayerProperties.ppts.m_chooseTip.SetLabelText("游戏名称：加油吧新郎#道具名称：购买额外奖励#道具价格：156钻石".Replace('#', '\n'));
		PlayerProperties.ppts.m_chooseTip.SetShoufei(true);
		// The purchase runs only as the tip's callback, after the player confirms.
		PlayerProperties.ppts.m_chooseTip.m_callBack = new EventDelegate.Callback(this.Reward2Button);
	}
	public void Reward2Button()
	{
		if (PlayerProperties.ppts.Gem >= 156)
		{
			// Deducts the price, refreshes the menu's gold and gem display, then grants 12 of each
			// of four items.
			PlayerProperties.ppts.Gem -= 156;
			MenuMessage.m_menuMessage.mp.SetGoldGem();
			PlayerProperties.ppts.H_BuyDaoJu("Props_Skill_Shield", 12);
			PlayerProperties.ppts.H_BuyDaoJu("Props_Skill_Magnet", 12);
			PlayerProperties.ppts.H_BuyDaoJu("Props_Pkill_Speed", 12);
			PlayerProperties.ppts.H_BuyDaoJu("Props_Skill_Gold", 12);
		}
		else
		{
			PlayerProperties.ppts.m_chooseTip.Open();
			PlayerProperties.ppts.m_chooseTip.SetLabelText("当前钻石不足，是否跳转到商城购买。");
			PlayerProperties.ppts.m_chooseTip.SetShoufei(false);
			// With too few gems the same tip is reused, and its callback now opens the shop.
			PlayerProperties.ppts.m_chooseTip.m_callBack = new EventDelegate.Callback(PlayerProperties.ppts.m_shopOpen);
		}
	}
	public class RewardScript
	{
		public UISprite m_icon;
		public int m_iconnember;
		public UILabel m_number;
		public GameObject m_localObject;
		public static RewardScript Builder(GameObject grid)
		{
			RewardScript rewardScript = new RewardScript();
			GameObject original = Resources.Load<GameObject>("UI/RewardNode");
			rewardScript.m_localObject = (UnityEngine.Object.Instantiate(original) as GameObject);
			rewardScript.m_localObject.transform.position = grid.transform.position;
			rewardScript.m_localObject.transform.SetParent(grid.transform);
			// SetParent keeps the world transform, so the local scale is reset to one after
			// parenting to the grid.
			rewardScript.m_localObject.transform.localScale = Vector3.one;
			// The RewardNode prefab must contain children named nodesprite and nodenumber, or the
			// lookups throw.
			Dictionary<string, GameObject> dictionary = ViewTool.collectAllGameObjects(rewardScript.m_localObject);
			rewardScript.m_icon = dictionary["nodesprite"].GetComponent<UISprite>();
			rewardScript.m_number = dictionary["nodenumber"].GetComponent<UILabel>();
			return rewardScript;
		}
		public void SetIcon(string spriteName)
		{
			this.m_icon.spriteName = spriteName;
		}
		public void SetNumber(int number)
		{
			// Keeps the count for the claim grant and shows it with an X prefix, e.g. 5 reads X5.
			this.m_iconnember = number;
			this.m_number.text = "X" + this.m_iconnember;
		}
		public void DestroyLocal()
		{
			UnityEngine.Object.Destroy(this.m_localObject);
		}
	}
}
