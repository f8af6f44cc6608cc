using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ShopTests
{
	static GameFixture Menu()
	{
		GameFixture g = new GameFixture();
		g.Run("wait 2", "call menuMessage Jinru", "wait 2");
		return g;
	}

	/// <summary>The phone answers the next purchase paid, then the OK of the purchase dialog is pressed.</summary>
	static string Pay(GameFixture g, string button, string answer)
	{
		PhoneActivity.NextPayAnswer = answer;
		return g.Run("click " + button, "click quedingbutton", "wait 1", "show");
	}

	/// <summary>Time away: the app loses focus, the save's values change as given (游戏时间 goes back by `away`), it gains focus.</summary>
	static void Away(GameFixture g, TimeSpan away, params string[] elementValues)
	{
		g.Run("focus false");
		Rewrite(g, away, elementValues);
		g.Run("focus true", "wait 1");
	}

	/// <summary>Sets the save's elements (element, text pairs) and puts 游戏时间 back by `away`.</summary>
	static void Rewrite(GameFixture g, TimeSpan away, params string[] elementValues)
	{
		string path = Path.Combine(g.Save, "Player.xml");
		string xml = File.ReadAllText(path);
		string[] all = new string[elementValues.Length + 2];
		elementValues.CopyTo(all, 0);
		all[all.Length - 2] = "游戏时间";
		all[all.Length - 1] = DateTimeTool.InitDateTimeTool().DateTimeToString(DateTime.Now - away);
		for (int i = 0; i < all.Length; i += 2)
			xml = Regex.Replace(xml, "<" + all[i] + ">[^<]*<", "<" + all[i] + ">" + all[i + 1] + "<");
		File.WriteAllText(path, xml);
	}

	/// <summary>A start after time away (游戏时间 goes back by `away`): quit, start again, enter level 1 and go back to the menu.</summary>
	static string Restart(GameFixture g, TimeSpan away)
	{
		g.Run("quit");
		Rewrite(g, away);
		GameFixture.Reset();
		Program.Start(g.Save);
		RunTests.Enter(g, "guan1");
		return g.Run("call MenuMessage ZhanTing", "call MenuMessage backMenu", "wait 2", "call menuMessage Jinru", "wait 2", "show");
	}

	/// <summary>An unpaid purchase grants nothing and closes the spinner; paid gold, gems and the 7-day pack are granted and saved.</summary>
	[Fact]
	public void ShopGrantsOnlyWhatThePhoneSaysIsPaid()
	{
		using (GameFixture g = Menu())
		{
			string shop = g.Run("call menuMessage ShangDian", "show");
			Assert.Contains("ShangCheng(Clone)/jinbishuliang label \"50\"", shop);
			Assert.Contains("ShangCheng(Clone)/20yuan/goumai20 label \"购买\"", shop);

			string unpaid = g.Run("click 5yuan", "show");
			Assert.Contains("道具名称：购买10000金币\\n道具价格：5元", unpaid);
			unpaid = g.Run("click quedingbutton", "wait 1", "show");
			Assert.DoesNotContain("JuHua", unpaid);
			Assert.Contains("ShangCheng(Clone)/jinbishuliang label \"50\"", unpaid);
			Assert.Equal("50", g.Saved("金币"));
			// the grants behind the paid answer are no button's
			foreach (string call in new[] { "PlayerProperties BuyGold10000", "PlayerProperties H_Diamonds", "menuMessage YiJianManJiHeroFunc" })
				Assert.StartsWith("no button calls", g.Run("call " + call));
			Assert.Contains("Money/Gold label \"50\"", g.Run("frames 1", "show"));

			Pay(g, "5yuan", "1,5");
			string paid = Pay(g, "30yuan", "1,30");
			Assert.DoesNotContain("JuHua", paid);
			Assert.Contains("ShangCheng(Clone)/jinbishuliang label \"10050\"", paid);
			Assert.Contains("ShangCheng(Clone)/zuanshishuliang label \"600\"", paid);
			Assert.Contains("Money/Gold label \"10050\"", paid);
			Assert.Equal("10050", g.Saved("金币"));
			Assert.Equal("600", g.Saved("宝石"));

			string pack = Pay(g, "20yuan", "1,20");
			Assert.Contains("ShangCheng(Clone)/20yuan/ShengYu label \"剩余6天\"", pack);
			Assert.Contains("Money/Gem label \"700\"", pack);
			Assert.Equal("6", g.Saved("礼包"));
			Assert.Equal("5", g.Saved("护盾"));
			Assert.Equal("5", g.Saved("磁铁"));
			// not again while days remain
			Assert.DoesNotContain("GoumaiQieren", g.Run("click 20yuan", "show"));

			Assert.DoesNotContain("ShangCheng", g.Run("click GuanBiButton", "show"));
		}
	}

	/// <summary>The tier's perks from Vip_vip; buying pays; the daily claim grants them once; the upgrade waits for the claim.</summary>
	[Fact]
	public void VipBuyClaimAndUpgrade()
	{
		using (GameFixture g = Menu())
		{
			string vip = g.Run("call menuMessage OnClickVipButton", "show");
			Assert.Contains("VIPPrivilege(Clone)/iconName2 sprite Props_Money_Glod", vip);
			Assert.Contains("VIPPrivilege(Clone)/iconNumber2 label \"2000\"", vip);
			Assert.Contains("VIPPrivilege(Clone)/yesInfo label \"12元 购买\"", vip);
			Assert.DoesNotContain("receive", vip);

			g.Run("click buy", "click quedingbutton", "wait 1");
			Assert.Equal("0", g.Saved("VIP"));

			string bought = Pay(g, "buy", "1,12");
			Assert.Equal("1", g.Saved("VIP"));
			Assert.Contains("Money/viptubiao sprite vip1", bought);
			Assert.Contains("VIPPrivilege(Clone)/yesInfo label \"12元 升级\"", bought);
			Assert.Contains("VIPPrivilege(Clone)/receive/receiveInfo label \"领 取\"", bought);
			Assert.Contains("领取奖励后再进行升级操作。", g.Run("click yes", "show"));

			string claimed = g.Run("click quedingbutton", "click receive", "show");
			Assert.Contains("VIPPrivilege(Clone)/receive/receiveInfo label \"已领取\"", claimed);
			Assert.Contains("Money/Gold label \"2050\"", claimed);
			Assert.Contains("Money/Gem label \"50\"", claimed);
			Assert.Equal("0", g.Saved("领取VIP"));
			Assert.Equal("3", g.Saved("护盾"));
			Assert.Equal("3", g.Saved("免费复活"));
			Assert.Equal("1", g.Saved("免费抽奖"));
			Assert.Contains("每日奖励已领取", g.Run("click receive", "show"));
			Assert.Equal("2050", g.Saved("金币"));

			string up = Pay(g, "yes", "1,12");
			Assert.Equal("2", g.Saved("VIP"));
			Assert.Contains("VIPPrivilege(Clone)/vipIcon sprite vip2", up);
			Assert.Contains("VIPPrivilege(Clone)/iconNumber2 label \"5000\"", up);
		}
	}

	/// <summary>Stamina comes back one point per 300 s on the menu, time away counts; 10 for 2000 gold up to 100; unlimited for 70 gems.</summary>
	[Fact]
	public void StaminaRegainAndPurchases()
	{
		using (GameFixture g = Menu())
		{
			Assert.Contains("Manual(Clone)/ManualLabel label \"∞\"", g.Run("call menuMessage OnClickTiLiButton", "show"));
			Assert.Contains("您的体力是满的请勿乱浪费金币。", g.Run("click goldBuy", "show"));
			g.Run("click quedingbutton");

			Away(g, TimeSpan.FromMinutes(20), "体力", "80");
			Assert.Contains("Manual(Clone)/ManualLabel label \"84/100\"", g.Run("show"));
			Assert.Contains("Manual(Clone)/ManualLabel label \"85/100\"", g.Run("wait 300", "show"));

			string poor = g.Run("click goldBuy", "show");
			Assert.Contains("当前金币不足，是否跳转到商城购买。", poor);
			Assert.Contains("ShangCheng(Clone)/jinbishuliang label \"50\"", g.Run("click quedingbutton", "show"));
			Pay(g, "5yuan", "1,5");
			g.Run("click GuanBiButton", "click goldBuy");
			Assert.Equal("95", g.Saved("体力"));
			Assert.Equal("8050", g.Saved("金币"));
			Assert.Contains("Manual(Clone)/ManualLabel label \"∞\"", g.Run("click goldBuy", "show"));
			Assert.Equal("100", g.Saved("体力"));
			Assert.Equal("6050", g.Saved("金币"));

			g.Run("click diamondsBuy", "click quedingbutton");
			Assert.Contains("当前钻石不足，是否跳转到商城购买。", g.Run("show"));
			g.Run("click quedingbutton");
			Pay(g, "6yuan", "1,5");
			string unlimited = g.Run("click GuanBiButton", "click diamondsBuy", "click quedingbutton", "show");
			Assert.DoesNotContain("Manual(Clone)", unlimited);
			Assert.Contains("Money/Gem label \"0\"", unlimited);
			Assert.Equal("1", g.Saved("无限体力"));
			Assert.True(MenuMessage.m_menuMessage.wuxian.activeSelf);
		}
	}

	/// <summary>On a new day (focus back after a day away, or a start) the 7-day pack grants its day to an owner and the VIP claim opens again; not twice a day.</summary>
	[Fact]
	public void NewDayGrantsThePackAndReopensTheVipClaim()
	{
		using (GameFixture g = Menu())
		{
			Assert.Contains("Money/Gem label \"0\"", Restart(g, TimeSpan.FromDays(2)));
			Assert.Equal("0", g.Saved("礼包"));
			g.Run("call menuMessage ShangDian");
			Pay(g, "20yuan", "1,20");
			g.Run("click GuanBiButton", "call menuMessage OnClickVipButton");
			Pay(g, "buy", "1,12");
			g.Run("click receive", "click ColosButton");
			Assert.Equal("150", g.Saved("宝石"));
			Assert.Equal("0", g.Saved("领取VIP"));

			Away(g, TimeSpan.FromMinutes(30));
			Assert.Equal("6", g.Saved("礼包"));
			Assert.Equal("0", g.Saved("领取VIP"));

			DateTime yesterday = DateTime.Now.AddDays(-1);
			Away(g, TimeSpan.FromDays(1), "WhatMonthDay", yesterday.Day.ToString());
			Assert.Equal("5", g.Saved("礼包"));
			Assert.Equal("250", g.Saved("宝石"));
			Assert.Equal("13", g.Saved("护盾"));
			Assert.Equal("1", g.Saved("领取VIP"));
			Assert.Contains("Money/Gem label \"250\"", g.Run("show"));

			Away(g, TimeSpan.FromMinutes(1));
			Assert.Equal("5", g.Saved("礼包"));
			Assert.Equal("250", g.Saved("宝石"));
			Assert.Contains("receiveInfo label \"领 取\"", g.Run("call menuMessage OnClickVipButton", "show"));

			Assert.Contains("Money/Gem label \"350\"", Restart(g, TimeSpan.FromDays(2)));
			g.Run("quit");
			Assert.Equal("4", g.Saved("礼包"));
		}
	}
}
