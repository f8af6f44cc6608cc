/*
 * Runs the shop panel. OnCreate looks up its buttons and labels by name and wires each price
 * button to a PlayerProperties purchase call. Open writes 1 into the gold and gem labels and calls
 * SetDay, which shows either the remaining-days label or the purchase label. The 20 option is
 * refused while Tian7 is above zero, matching that display. OnCreate must run before Open, since
 * SetDay and the label setters use the labels it stores.
 */
using System.Collections.Generic;
using UnityEngine;
public class ShopViewModule : ViewModule
{
	private UILabel  m_jinbishuliang;
	private UILabel m_zuanshishuliang;
	private UILabel ShengYuDay;
	private UILabel goumai20;

	public ShopViewModule(string path) : base(path)
	{
	}

	public override void OnCreate()
	{
		Dictionary<string, GameObject> dictionary = ViewTool.collectAllGameObjects(this.LocalObject);
		// Each button gets a delegate that calls its private handler; a missing name throws
		// KeyNotFoundException and stops the wiring.
		dictionary["GuanBiButton"].GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate
		{
			this.OnClickGuanBiButton();
		}));
		dictionary["10yuan"].GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate
		{
			this.OnClick10yuanButton();
		}));
		dictionary["12yuan"].GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate
		{
			this.OnClick12yuanButton();
		}));
		dictionary["20yuan"].GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate
		{
			this.OnClick20yuanButton();
		}));
		dictionary["2yuan"].GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate
		{
			this.OnClick2yuanButton();
		}));
		dictionary["30yuan"].GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate
		{
			this.OnClick30yuanButton();
		}));
		dictionary["5yuan"].GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate
		{
			this.OnClick5yuanButton();
		}));
		dictionary["6yuan"].GetComponent<UIButton>().onClick.Add(new EventDelegate(delegate
		{
			this.OnClick6yuanButton();
		}));
		this.m_jinbishuliang = dictionary["jinbishuliang"].GetComponent<UILabel>();
		this.m_zuanshishuliang = dictionary["zuanshishuliang"].GetComponent<UILabel>();
		this.ShengYuDay =dictionary["ShengYu"].GetComponent<UILabel>();
		this.goumai20 = dictionary["goumai20"].GetComponent<UILabel>();
	}

	public override void Open()
	{
		base.Open();
		this.SetJinbishuliangLabel(1);
		this.SetZuanshishuliangLabel(1);
		SetDay();
	}

    public void SetDay()
    {
        // Only one of the two labels is visible. At zero or below the purchase label shows;
        // otherwise the days label shows, e.g. a Tian7 of 3 puts 3 inside the days text.
        if (PlayerProperties.ppts.Tian7 <= 0)
        {
            ShengYuDay.gameObject.SetActive(false);
            goumai20.gameObject.SetActive(true);
        }
        else
        {
            ShengYuDay.gameObject.SetActive(true);
            goumai20.gameObject.SetActive(false);
            ShengYuDay.text = "剩余" + PlayerProperties.ppts.Tian7 + "天";
        }
    }

	private void OnClickGuanBiButton()
	{
		Debug.Log("关闭窗口");
		this.Close();
	}
	private void OnClick5yuanButton()
	{
		PlayerProperties.ppts.BuyGold(10000, 5);
        Debug.Log("充值5元");
	}
	private void OnClick10yuanButton()
	{
		PlayerProperties.ppts.BuyGold(30000, 10);
		Debug.Log("充值10元");
	}
	private void OnClick2yuanButton()
	{
		PlayerProperties.ppts.BuyDiamond(20, 2);
		Debug.Log("充值2元");
	}
	private void OnClick6yuanButton()
	{
		PlayerProperties.ppts.BuyDiamond(70, 5);
		Debug.Log("充值5元钻石");
	}
	private void OnClick12yuanButton()
	{
		PlayerProperties.ppts.BuyDiamond(180, 12);
		Debug.Log("充值12元");
	}
	private void OnClick30yuanButton()
	{
		PlayerProperties.ppts.BuyDiamond(600, 30);
		Debug.Log("充值30元");
	}
	private void OnClick20yuanButton()
	{
        // Returns without buying while days remain, so a second purchase cannot be made during an
        // active period.
        if (PlayerProperties.ppts.Tian7 > 0)
        {
            return;
        }
		PlayerProperties.ppts.BuyVIP(20);
		Debug.Log("充值20元");
	}
	/// <summary>
	/// Writes the number as plain text; Open passes 1 to both setters.
	/// </summary>
	public void SetJinbishuliangLabel(int number)
	{
		this.m_jinbishuliang.text = number.ToString();
	}
	public void SetZuanshishuliangLabel(int number)
	{
		this.m_zuanshishuliang.text = number.ToString();
	}
}
