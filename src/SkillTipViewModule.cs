/*
 * Shows a skill tip dialog with either one button or a pair of buttons. The setters fill its
 * labels, and SetIsHave takes one or two captions. It shows the matching button group, writes each
 * caption onto its button and maps it through SwitchButtonEvent to a handler. The handlers branch
 * on the weapon or bride belonging stored by SetBelonging, call the matching MenuMessage action
 * and then close. OnCreate must run before any setter or SetIsHave, and SetBelonging should come
 * before a click.
 */
using System.Collections.Generic;
using UnityEngine;
public class SkillTipViewModule : ViewModule
{
	private EventDelegate.Callback m_button1;
	private EventDelegate.Callback m_button2;
	private GameObject m_yes;
	private GameObject m_no;
	private UILabel m_skillName;
	private UILabel m_name1;
	private UILabel m_name2;
	private UILabel m_name3;
	private UILabel m_info1;
	private UILabel m_info2;
	private UILabel m_info3;
	private UIButton m_okButton;
	private UIButton m_yesButton;
	private UIButton m_noButton;
	private SkillBelonging m_belonging;

	public SkillTipViewModule(string path) : base(path)
	{
	}
	public void SetBelonging(SkillBelonging belonging)
	{
		this.m_belonging = belonging;
	}
	/// <summary>
	/// Clears all three buttons' handlers first, so handlers from earlier calls do not pile up. A
	/// names array of any length other than 1 or 2 leaves every button without a handler.
	/// </summary>
	public void SetIsHave(params string[] names)
	{
		this.m_okButton.onClick.Clear();
		this.m_yesButton.onClick.Clear();
		this.m_noButton.onClick.Clear();
		if (names.Length == 1)
		{
			this.m_yes.SetActive(true);
			this.m_no.SetActive(false);
			this.m_okButton.transform.FindChild("Label").GetComponent<UILabel>().text = names[0];
			this.m_okButton.onClick.Add(new EventDelegate(this.SwitchButtonEvent(names[0])));
		}
		// With two captions, names[0] goes on the no button and names[1] on the yes button.
		if (names.Length == 2)
		{
			this.m_yes.SetActive(false);
			this.m_no.SetActive(true);
			this.m_yesButton.transform.FindChild("Label").GetComponent<UILabel>().text = names[1];
			this.m_noButton.transform.FindChild("Label").GetComponent<UILabel>().text = names[0];
			this.m_yesButton.onClick.Add(new EventDelegate(this.SwitchButtonEvent(names[1])));
			this.m_noButton.onClick.Add(new EventDelegate(this.SwitchButtonEvent(names[0])));
		}
	}
	/// <summary>
	/// Compares by string value with the SkillButtonStyle captions; a caption that matches none of
	/// them yields null.
	/// </summary>
	private EventDelegate.Callback SwitchButtonEvent(string name)
	{
		EventDelegate.Callback result = null;
		if (name == SkillButtonStyle.REFUSE)
		{
			result = new EventDelegate.Callback(this.OnRefuse);
		}
		if (name == SkillButtonStyle.SUMMON)
		{
			result = new EventDelegate.Callback(this.OnSummon);
		}
		if (name == SkillButtonStyle.DETERMINE)
		{
			result = new EventDelegate.Callback(this.OnDetermine);
		}
		if (name == SkillButtonStyle.CANCEL)
		{
			result = new EventDelegate.Callback(this.OnCancel);
		}
		if (name == SkillButtonStyle.ADVANCED)
		{
			result = new EventDelegate.Callback(this.OnAdvanced);
		}
		if (name == SkillButtonStyle.UPGRADE)
		{
			result = new EventDelegate.Callback(this.OnUpgrade);
		}
		return result;
	}
	public void SetTime(int info)
	{
		this.m_info1.text = info + "秒";
	}
	public void SetWeaponTable(string name)
	{
		this.m_name3.text = name;
	}
	public void SetAttack(int info)
	{
		this.m_info2.text = "+" + info;
	}
	public void SetWeapon(string info)
	{
		this.m_info3.text = info;
	}
	public void SetSkillName(string name)
	{
		this.m_skillName.text = name;
	}
	public override void OnCreate()
	{
		Dictionary<string, GameObject> dictionary = ViewTool.collectAllGameObjects(this.LocalObject);
		this.m_yes = dictionary["yes"];
		this.m_no = dictionary["no"];
		this.m_okButton = dictionary["okButton"].GetComponent<UIButton>();
		this.m_yesButton = dictionary["yesButton"].GetComponent<UIButton>();
		this.m_noButton = dictionary["noButton"].GetComponent<UIButton>();
		this.m_name1 = dictionary["name1"].GetComponent<UILabel>();
		this.m_name2 = dictionary["name2"].GetComponent<UILabel>();
		this.m_name3 = dictionary["name3"].GetComponent<UILabel>();
		this.m_info1 = dictionary["info1"].GetComponent<UILabel>();
		this.m_info2 = dictionary["info2"].GetComponent<UILabel>();
		this.m_info3 = dictionary["info3"].GetComponent<UILabel>();
		this.m_skillName = dictionary["skillName"].GetComponent<UILabel>();
	}
	private void OnClickRefuseButton()
	{
		this.Close();
	}
	private void OnClickSummonButton()
	{
		this.Close();
	}
	private void OnRefuse()
	{
		Debug.Log("残忍拒绝");
		this.Close();
	}
	private void OnSummon()
	{
		// Acts on the belonging set by SetBelonging; any other value only logs and closes.
		switch (this.m_belonging)
		{
		case SkillBelonging.WEAPON:
			MenuMessage.m_menuMessage.Weaponjiesuo();
			break;
		case SkillBelonging.BRIDE:
			MenuMessage.m_menuMessage.BrideShengji();
			break;
		}
		Debug.Log("召唤");
		this.Close();
	}
	private void OnDetermine()
	{
		Debug.Log("确定");
		// Casts the weapon skill only when the GamePlay scene is loaded; elsewhere the dialog just
		// closes.
		if (Application.loadedLevelName == "GamePlay")
		{
			Player.MyStaticPlayer.pmm.skillScripts.CastWeaponSkill();
		}
		this.Close();
	}
	private void OnCancel()
	{
		Debug.Log("取消");
		this.Close();
	}
	private void OnAdvanced()
	{
		// For a bride, advancing makes the same MenuMessage call as summoning and upgrading.
		switch (this.m_belonging)
		{
		case SkillBelonging.WEAPON:
			MenuMessage.m_menuMessage.WeaponYiJianUpFunc();
			break;
		case SkillBelonging.BRIDE:
			MenuMessage.m_menuMessage.BrideShengji();
			break;
		}
		Debug.Log("进阶");
		this.Close();
	}
	private void OnUpgrade()
	{
		switch (this.m_belonging)
		{
		case SkillBelonging.WEAPON:
			MenuMessage.m_menuMessage.Weaponjiesuo();
			break;
		case SkillBelonging.BRIDE:
			MenuMessage.m_menuMessage.BrideShengji();
			break;
		}
		Debug.Log("升级");
		this.Close();
	}
}
