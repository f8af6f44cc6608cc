/*
 * xUnit tests that drive the main menu through a GameFixture, which runs text commands (call a
 * method, click, wait, step frames, show the scene) and returns the screen as text. Each test
 * checks the labels in that text and then reads the values written to the save. Start builds a
 * fixture with gold and gems written into the save and steps onto the menu. SavedHero and
 * SavedBride read one child element of a hero or bride from the save's XML. Tests set
 * PhoneActivity.NextPayAnswer before confirming a paid item to make it succeed; without it the
 * purchase grants nothing.
 */
using UnityEngine;
using Xunit;

/// <summary>Heroes, weapon, bride, skill tips and paying through the phone.</summary>
public class MenuTests
{
	/// <summary>A started game on the menu; gold and gems put in its save first when asked.</summary>
	internal static GameFixture Start(int gold = 50, int gems = 0)
	{
		// Edited takes element and text pairs, so gold and gems are written into the save before
		// the game starts.
		GameFixture g = GameFixture.Edited("金币", gold.ToString(), "宝石", gems.ToString());
		// If stepping onto the menu throws, the fixture is disposed before the exception goes on;
		// on success the caller owns it and disposes it with using.
		try { g.Run("wait 2", "call menuMessage Jinru", "wait 2"); }
		catch { g.Dispose(); throw; }
		return g;
	}

	static string SavedHero(GameFixture g, string name, string element)
	{
		// The XPath picks the 角色 element whose 名字 attribute equals name and then its child
		// element; if no node matches, InnerText is read on null and throws a
		// NullReferenceException.
		return g.Xml().SelectSingleNode("玩家属性/角色[@名字='" + name + "']/" + element).InnerText;
	}

	static string SavedBride(GameFixture g, string id, string element)
	{
		// Same lookup as SavedHero, but on 新娘 elements keyed by their ID attribute.
		return g.Xml().SelectSingleNode("玩家属性/新娘[@ID='" + id + "']/" + element).InnerText;
	}

	/// <summary>Browse the heroes, a free and a gold star, a gem unlock, the hero's stats follow.</summary>
	[Fact]
	public void Heroes()
	{
		// 600 gold pays for the free and the 500 upgrade with 100 left; 60 gems pay the 50-gem
		// unlock with 10 left.
		using (GameFixture g = Start(600, 60))
		{
			string up = g.Run("call menuMessage ShengJiKey", "frames 1", "show");
			Assert.Contains("PlayerUP/ShengJiText label \"免费升级\"", up);
			up = g.Run("call menuMessage ShengJi", "frames 1", "show");
			// The first upgrade was free and set the level to 2; the label now asks 500 for the
			// next one.
			Assert.Contains("PlayerUP/ShengJiText label \"500升级\"", up);
			Assert.Equal("2", SavedHero(g, "贺毅", "等级"));
			g.Run("call menuMessage ShengJi", "frames 1");
			Assert.Equal("3", SavedHero(g, "贺毅", "等级"));
			// 600 - 500 = 100 after the paid upgrade.
			Assert.Equal("100", g.Saved("金币"));

			string wangtao = g.Run("call menuMessage Back", "call MenuPlayer HeroYou", "frames 1", "show");
			Assert.Contains("KaiShi/HeroName label \"Henry\"", wangtao);
			Assert.Contains("KaiShi/JieShuo label \"50解锁\"", wangtao);
			Assert.Contains("KaiShi/Declaration label \"枪法精准的新郎，远处就能退敌。\"", wangtao);
			string tip = g.Run("call menuMessage ShengJiKey", "show");
			Assert.Contains("道具价格：50钻石", tip);
			string unlocked = g.Run("click quedingbutton", "frames 1", "show");
			Assert.Contains("KaiShi/JieShuo label \"升级\"", unlocked);
			Assert.Equal("1", SavedHero(g, "王弢", "解锁"));
			// 60 - 50 = 10 gems after the unlock.
			Assert.Equal("10", g.Saved("宝石"));

			string chen = g.Run("call MenuPlayer HeroYou", "frames 1", "show");
			Assert.Contains("KaiShi/HeroName label \"东东\"", chen);
			Assert.Contains("KaiShi/JieShuo label \"10元解锁\"", chen);
		}
	}

	/// <summary>Too little gold or gems: nothing is bought and the prompt offers the shop.</summary>
	[Fact]
	public void TooLittleGoldOrGemsOffersTheShop()
	{
		using (GameFixture g = Start())
		{
			string gold = g.Run("call menuMessage WeaponUp", "frames 1", "call menuMessage Weaponjiesuo", "show");
			Assert.Contains("GoumaiQieren(Clone)/Shuoming label \"当前金币不足，是否跳转到商城购买。\"", gold);
			string shop = g.Run("click quedingbutton", "frames 1", "show");
			// The shop shows the default 50 gold, so the failed upgrade spent nothing.
			Assert.Contains("ShangCheng(Clone)/jinbishuliang label \"50\"", shop);
			Assert.Equal("-1", SavedHero(g, "贺毅", "武器"));

			string gems = g.Run("call menuMessage Back", "call MenuPlayer HeroYou", "frames 1",
				"call menuMessage ShengJiKey", "click quedingbutton", "show");
			Assert.Contains("当前钻石不足，是否跳转到商城购买。", gems);
			Assert.Equal("0", SavedHero(g, "王弢", "解锁"));
			Assert.Equal("50", g.Saved("金币"));
			Assert.Equal("0", g.Saved("宝石"));
		}
	}

	/// <summary>Paying: unpaid grants nothing and closes the spinner; a paid answer grants and saves.</summary>
	[Fact]
	public void PayingThroughThePhone()
	{
		using (GameFixture g = Start())
		{
			// Two steps left from the first hero reach 东东, whose unlock is paid through the phone.
			g.Run("call MenuPlayer HeroZuo", "frames 1", "call MenuPlayer HeroZuo", "frames 1");
			string tip = g.Run("call menuMessage ShengJiKey", "show");
			Assert.Contains("KaiShi/HeroName label \"东东\"", tip);
			Assert.Contains("道具价格：10元", tip);
			Assert.Contains("JuHua(Clone)", g.Run("click quedingbutton", "show"));
			// With no pay answer set, two frames are enough for the spinner to close and the
			// unlock to stay unpaid.
			string unpaid = g.Run("frames 2", "show");
			Assert.DoesNotContain("JuHua(Clone)", unpaid);
			Assert.Contains("KaiShi/JieShuo label \"10元解锁\"", unpaid);
			Assert.Equal("0", SavedHero(g, "陈晓东", "解锁"));

			PhoneActivity.NextPayAnswer = "1,10";
			string paid = g.Run("call menuMessage ShengJiKey", "click quedingbutton", "frames 2", "show");
			Assert.DoesNotContain("JuHua(Clone)", paid);
			// A paid unlock leaves this hero at full level, so the button reads 已满级.
			Assert.Contains("KaiShi/JieShuo label \"已满级\"", paid);
			Assert.Equal("1", SavedHero(g, "陈晓东", "解锁"));

			PhoneActivity.NextPayAnswer = "1,8";
			// Two more steps left return to 贺毅; the one-tap max-level purchase is paid through the
			// phone, not with gold.
			string max = g.Run("call MenuPlayer HeroZuo", "frames 1", "call MenuPlayer HeroZuo", "frames 1", "call menuMessage ShengJiKey",
				"call menuMessage HeroYiJianManJi", "click quedingbutton", "frames 2", "show");
			Assert.Equal("5", SavedHero(g, "贺毅", "等级"));
			Assert.Contains("PlayerUP/ShengJiText label \"已满级\"", max);
			// Gold is still the starting 50 because the max level was paid through the phone.
			Assert.Equal("50", g.Saved("金币"));
		}
	}

	/// <summary>Summon and upgrade with gold, evolve with one paid tap; stars, names and skills follow; a 5-star weapon keeps its name over a start.</summary>
	[Fact]
	public void Weapon()
	{
		using (GameFixture g = Start(1000))
		{
			Assert.Contains("WuQi/WeaponUpText label \"300  召唤\"", g.Run("call menuMessage WeaponUp", "frames 1", "show"));
			string summoned = g.Run("call menuMessage Weaponjiesuo", "frames 1", "show");
			Assert.Contains("WuQi/WeaponUpText label \"100  升级\"", summoned);
			Assert.Contains("WuQi/ShengJiDengJi0 label \"0/2\"", summoned);
			Assert.Equal("0", SavedHero(g, "贺毅", "武器"));
			string up = g.Run("call menuMessage Weaponjiesuo", "frames 1", "show");
			Assert.Contains("WuQi/ShengJiDengJi0 label \"1/2\"", up);
			// 1000 - 300 for the summon - 100 for the upgrade = 600.
			Assert.Equal("600", g.Saved("金币"));

			PhoneActivity.NextPayAnswer = "1,10";
			// One paid tap evolves the weapon, so the saved weapon goes from 0 to 1 and its name
			// and skill change.
			string evolved = g.Run("call menuMessage WeaponYiJianUpFunc", "click quedingbutton", "frames 2", "show");
			Assert.Equal("1", SavedHero(g, "贺毅", "武器"));
			Assert.Contains("WuQi/WeaponName0 label \"长剑\"", evolved);
			Assert.Contains("WuQi/SkillLaber0 label \"万剑归宗1级\"", evolved);
		}
		// The save is edited directly so that a weapon at level 5 is loaded on start. The menu is
		// then entered inline because Start only writes gold and gems.
		using (GameFixture g = GameFixture.Edited("角色[@名字='贺毅']/武器等级", "5", "角色[@名字='贺毅']/武器", "0"))
			Assert.Contains("WuQi/WeaponName0 label \"短剑\"", g.Run("wait 2", "call menuMessage Jinru", "wait 2", "call menuMessage WeaponUp", "frames 1", "show"));
	}

	/// <summary>Browse, propose (pays), upgrade with gold, one-tap evolve (pays), take her into a run.</summary>
	[Fact]
	public void Bride()
	{
		using (GameFixture g = Start(1000))
		{
			string xiaoya = g.Run("call menuMessage BrideUp", "frames 1", "call menuMessage BrideYou", "frames 1", "show");
			Assert.Contains("BrideObject/BrideName0 label \"璇儿\"", xiaoya);
			Assert.Contains("BrideObject/BrideUpText label \"求婚\"", xiaoya);
			// Proposing is confirmed with no pay answer, so the bride's level stays 0.
			g.Run("call menuMessage BrideShengji", "click quedingbutton", "frames 2");
			Assert.Equal("0", SavedBride(g, "Bride20", "等级"));

			PhoneActivity.NextPayAnswer = "1,6";
			string wed = g.Run("call menuMessage BrideShengji", "click quedingbutton", "frames 2", "show");
			Assert.Equal("1", SavedBride(g, "Bride20", "等级"));
			Assert.Contains("BrideObject/BrideUpText label \"100  升级\"", wed);
			string up = g.Run("call menuMessage BrideShengji", "frames 1", "show");
			Assert.Contains("BrideObject/ShengJiDengJi1 label \"1/2\"", up);
			// 1000 - 100 for the bride upgrade = 900.
			Assert.Equal("900", g.Saved("金币"));

			PhoneActivity.NextPayAnswer = "1,10";
			// The paid one-tap evolve takes the bride from level 1 straight to 6.
			g.Run("call menuMessage BrideYiJianUp", "click quedingbutton", "frames 2");
			Assert.Equal("6", SavedBride(g, "Bride20", "等级"));

			string play = g.Run("call menuMessage BridePlay", "frames 1", "show");
			Assert.Contains("BrideObject/ChuZhanText label \"取消出战\"", play);
			Assert.Equal("2", g.Saved("出战新娘"));
			// Entering level 1 and waiting 6 s gets past the loading bar and the countdown, so the
			// chosen bride is spawned under the camera.
			g.Run("call menuMessage Back", "call menuMessage GuanKa", "call guan1/Button GuankaButton guan1/Button", "call menuMessage GuanKaPlay", "wait 6");
			Assert.NotNull(Commands.FindActive("Main Camera/Bride20(Clone)"));
		}
	}

	/// <summary>The skill tips show the skill and lead to summon, upgrade or evolve.</summary>
	[Fact]
	public void SkillTips()
	{
		using (GameFixture g = Start(1000))
		{
			string tip = g.Run("call menuMessage WeaponUp", "frames 1", "call menuMessage OnClickWuqiJineg1Button", "show");
			Assert.Contains("SkillTip(Clone)/skillName label \"剑气1级\"", tip);
			Assert.Contains("SkillTip(Clone)/name1 label \"冷却时间:\"", tip);
			Assert.Contains("SkillTip(Clone)/no/yesButton/Label label \"召唤\"", tip);
			// Yes on a tip for a weapon not yet summoned performs the summon, which sets the saved
			// weapon to 0.
			g.Run("click yesButton", "frames 1");
			Assert.Equal("0", SavedHero(g, "贺毅", "武器"));

			string two = g.Run("call menuMessage OnClickWuqiJineng2Button", "show");
			Assert.Contains("SkillTip(Clone)/no/yesButton/Label label \"进阶\"", two);
			// Once the weapon is summoned, the second skill's yes leads to the paid evolve dialog
			// instead.
			Assert.Contains("道具名称：武器一键进化提升一阶", g.Run("click yesButton", "show"));

			string bride = g.Run("click quxiaobutton", "call menuMessage Back", "call menuMessage BrideUp", "frames 1",
				"call menuMessage OnClickBrideJinengButton", "show");
			Assert.Contains("SkillTip(Clone)/info3 label \"郝格格\"", bride);
			Assert.Contains("道具名称：购买新娘", g.Run("click yesButton", "show"));
			// No closes the bride tip without opening a purchase dialog.
			string refused = g.Run("click quxiaobutton", "call menuMessage OnClickBrideJinengButton", "click noButton", "show");
			Assert.DoesNotContain("SkillTip(Clone)", refused);
		}
	}
}
