using UnityEngine;
using Xunit;

/// <summary>The item buttons, winning and losing a level.</summary>
public class ReportTests
{
	static Player P { get { return RunTests.P; } }
	static PlayerProperties Ppts { get { return PlayerProperties.ppts; } }

	/// <summary>Runs in the lane at x 3, where the fixed layout hits the player, until the FAIL report is up.</summary>
	static string Die(GameFixture g)
	{
		g.Run("key D");
		for (int i = 0; i < 60 && !Ppts.m_report.IsOpen(); i++) g.Run("wait 0.5");
		return g.Run("wait 2", "show");
	}

	/// <summary>Before level 2 the items are locked; with stock an item is used and saved; without, 5 cost 50 gems.</summary>
	[Fact]
	public void ItemButtons()
	{
		RunTests.Play(g =>
		{
			RunTests.Enter(g, "guan1");
			Assert.Contains("GoumaiQieren(Clone)/Shuoming label \"通过第二关，即可开启此功能\"", g.Run("call Player ChiTie", "show"));
			Assert.Equal(0f, Time.timeScale);
			g.Run("click quedingbutton", "wait 4");
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal("0", g.Saved("磁铁"));
		});
		RunTests.Play(g =>
		{
			RunTests.Enter(g, "guan1");
			g.Run("call Player ChiTie", "call Player WudiChongCi", "call Player hudunFunc", "call Player ShuangBeiJinbi",
				"call Player ShuangATK", "call Player yijibisha", "frames 1");
			Assert.True(P.Chitie && P.Accelerate && P.hudunBool && P.ShuangJinBiBool && P.ShuangBeiATKTime > 0);
			Assert.Equal(2 * P.Srg.RunSpeedKey, P.Srg.RunSpeed);
			foreach (string item in new[] { "磁铁", "冲刺", "护盾", "双倍金币", "双倍攻击", "一击必杀" }) Assert.Equal("0", g.Saved(item));
			Assert.Contains("PaokuDaoJu/DaoJuNember0 label \"X0\"", g.Run("show"));

			string offer = g.Run("call Player ChiTie", "show");
			Assert.Contains("道具名称：购买磁铁X5\\n道具价格：50钻石", offer);
			g.Run("click quedingbutton", "wait 4");
			Assert.Equal("5", g.Saved("磁铁"));
			Assert.Equal("0", g.Saved("宝石"));
			Assert.Equal(1f, Time.timeScale);
			Assert.Contains("PaokuDaoJu/DaoJuNember0 label \"X5\"", g.Run("show"));
			Assert.Contains("当前钻石不足，是否跳转到商城购买。", g.Run("call Player hudunFunc", "click quedingbutton", "show"));
		}, "GuidesState3", "1", "宝石", "50", "磁铁", "1", "冲刺", "1", "护盾", "1", "双倍金币", "1", "双倍攻击", "1", "一击必杀", "1");
	}

	/// <summary>The goal met opens the WIN report; stars and star gold are saved, the next level opens; Next goes to the map.</summary>
	[Fact]
	public void WinSavesStarsPaysAndOpensTheNextLevel()
	{
		RunTests.Play(g =>
		{
			RunTests.Enter(g, "guan1");
			for (int i = 0; i < 60 && !Ppts.m_report.IsOpen(); i++) g.Run("wait 0.5");
			string win = g.Run("wait 2", "show");
			Assert.Contains("plane/biaoti sprite chenggong", win);
			Assert.Contains("plane/xing3 sprite xing", win);
			Assert.Contains("plane/Button1/Button1Label label \"下一关\"", win);
			Assert.Equal("3", g.Saved("所有关卡/关卡[1]/星星"));
			Assert.Equal("2", g.Saved("当前关卡"));
			Assert.Equal(50 + 100 + 200 + 300, Ppts.Gold);

			int coins = P.Srg.JinbiNember;
			string map = g.Run("click plane/Button1", "wait 3", "show");
			Assert.Contains("scene MeunMain", map);
			Assert.Contains("GuankaPlan1/guan1/xx3 sprite xingxing", map);
			Assert.NotNull(Commands.FindActive("guan2/Button"));
			g.Run("quit");
			Assert.Equal((650 + coins).ToString(), g.Saved("金币"));
		});
	}

	/// <summary>Replaying a level for no more stars pays no star gold and opens nothing; VIP pays 3 x 33; replay reloads the run.</summary>
	[Fact]
	public void ReplayedWinWithVip()
	{
		RunTests.Play(g =>
		{
			RunTests.Enter(g, "guan1");
			for (int i = 0; i < 60 && !Ppts.m_report.IsOpen(); i++) g.Run("wait 0.5");
			Assert.Equal(50 + 3 * 33, Ppts.Gold);
			Assert.Equal("3", g.Saved("当前关卡"));
			Assert.Contains("plane/Button2/Button2Label label \"再玩一遍\"", g.Run("show"));
			g.Run("click plane/Button2", "wait 3");
			Assert.Contains("scene GamePlay", g.Run("show"));
			Assert.Equal(0f, P.Srg.Fraction);
		}, "VIP", "1", "当前关卡", "3", "所有关卡/关卡[1]/星星", "3");
	}

	/// <summary>HP 0 opens the FAIL report; the revive (free before the battle step) refills HP; leaving keeps the coins.</summary>
	[Fact]
	public void LoseReviveAndLeave()
	{
		RunTests.Play(g =>
		{
			RunTests.Enter(g, "guan1");
			string fail = Die(g);
			Assert.Contains("plane/biaoti sprite shibai", fail);
			Assert.Contains("plane/Button1/Button1Label label \"免费复活\"", fail);
			Assert.Contains("plane/Button2/Button2Label label \"选择关卡\"", fail);
			Assert.DoesNotContain("HPObject", fail);

			Assert.Contains("Rungame/HPObject2 sprite xueliang", g.Run("click plane/Button1", "wait 4", "show"));
			Assert.Equal(3, P.HP);
			Assert.False(Ppts.m_report.IsOpen());
			float at = P.Srg.Fraction;
			g.Run("wait 0.5");
			Assert.True(P.Srg.Fraction > at);
			Assert.Equal(2, Ppts.MianFeiFuHuo);
		});
		RunTests.Play(g =>
		{
			RunTests.Enter(g, "guan1");
			Die(g);
			int coins = P.Srg.JinbiNember;
			string map = g.Run("click plane/Button2", "wait 3", "show");
			Assert.Contains("scene MeunMain", map);
			Assert.Contains("GuankaPlan1/guan1/Guan label \"1\"", map);
			Assert.Equal((50 + coins).ToString(), g.Saved("金币"));
			Assert.Equal("1", g.Saved("当前关卡"));
		});
	}

	/// <summary>After the battle step a revive spends a free revive, else 20 gems, else offers the shop.</summary>
	[Fact]
	public void ReviveCosts()
	{
		string[] passed = { "GuidesState1", "1", "GuidesState2", "1", "GuidesState3", "1", "GuidesState4", "1" };
		RunTests.Play(g =>
		{
			RunTests.Enter(g, "guan1");
			Assert.Contains("Button1Label label \"免费复活 X1\"", Die(g));
			g.Run("click plane/Button1", "wait 4");
			Assert.Equal(0, Ppts.MianFeiFuHuo);
			Assert.Equal(20, Ppts.Gem);
			Assert.Equal(3, P.HP);
		}, With(passed, "免费复活", "1", "宝石", "20"));
		RunTests.Play(g =>
		{
			RunTests.Enter(g, "guan1");
			Assert.Contains("Button1Label label \"20 复活\"", Die(g));
			g.Run("click plane/Button1", "wait 4");
			Assert.Equal(0, Ppts.Gem);
			Assert.Equal(3, P.HP);
		}, With(passed, "免费复活", "0", "宝石", "20"));
		RunTests.Play(g =>
		{
			RunTests.Enter(g, "guan1");
			Die(g);
			Assert.Contains("当前钻石不足，是否跳转到商城购买。", g.Run("click plane/Button1", "show"));
			Assert.StartsWith("no method", g.Run("call MenuMessage fuhuoFunc")); // the free revive is no button's
			Assert.Equal(0, P.HP);
		}, With(passed, "免费复活", "0", "宝石", "19"));
	}

	static string[] With(string[] a, params string[] b)
	{
		string[] all = new string[a.Length + b.Length];
		a.CopyTo(all, 0);
		b.CopyTo(all, a.Length);
		return all;
	}
}
