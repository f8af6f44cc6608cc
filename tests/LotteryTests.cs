/*
 * Drives the lottery, timed-reward and other menu buttons through GameFixture commands, asserting
 * on the text that "show" prints. Each test opens its own fixture: either MenuTests.Start with a
 * gold and gem count, as the first Gold and Gem labels confirm, or a fresh save. It then quits so
 * that Player.xml can be checked through Saved. Item counts read from the draw screens with Label
 * are summed and compared with the saved item totals.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>The lottery, the timed rewards, help, About, music, more games and quit.</summary>
public class LotteryTests
{
	static readonly string[] Items = { "护盾", "冲刺", "双倍攻击", "双倍金币", "一击必杀", "磁铁" };

	/// <summary>The items the save holds, after saving.</summary>
	static int SavedItems(GameFixture g)
	{
		// Quitting writes Player.xml, and Saved reads that file, so the sum has to come after
		// this.
		g.Run("quit");
		int sum = 0;
		foreach (string e in Items) sum += int.Parse(g.Saved(e));
		return sum;
	}

	static int Label(string screen, string path)
	{
		// Takes the digits after an x or X in the label at exactly that path, so a label "x3"
		// gives 3. With no match the group is empty and int.Parse throws, which fails the test.
		return int.Parse(Regex.Match(screen, Regex.Escape(path) + " label \"[Xx](\\d+)\"").Groups[1].Value);
	}

	/// <summary>The free draw grants an item and starts the timer; then each draw costs 2000 gold; short of gold offers the shop.</summary>
	[Fact]
	public void LuckyDrawIsFreeThenCostsGold()
	{
		// 2500 gold: the free draw costs nothing, one paid draw leaves 500, and that is short of
		// the 2000 a third draw needs.
		using (GameFixture g = MenuTests.Start(2500, 0))
		{
			Assert.Contains("Detective(Clone)/xingyun label \"免费幸运探索\"", g.Run("call menuMessage OnClickWuqiDetectiveButton", "wait 1", "show"));
			string free = g.Run("click x_b_buy", "wait 2", "show");
			Assert.Contains("Money/Gold label \"2500\"", free);
			Assert.Contains("Lottery(Clone)/continue/goldNumber label \"2000\"", free);
			Assert.Contains("Detective(Clone)/xingyun label \"2000幸运探索\"", free);
			int won = Label(free, "Lottery(Clone)/DaoJuNamber");

			string paid = g.Run("click continue", "wait 2", "show");
			Assert.Contains("Money/Gold label \"500\"", paid);
			won += Label(paid, "Lottery(Clone)/DaoJuNamber");

			// No wait here: the refusal shows at once and the gold is untouched.
			string shortOfGold = g.Run("click continue", "show");
			Assert.Contains("GoumaiQieren(Clone)/Shuoming label \"当前金币不足，是否跳转到商城购买。\"", shortOfGold);
			Assert.Contains("Money/Gold label \"500\"", shortOfGold);

			// Holds only if the draws' DaoJuNamber counts are the only change to the six saved
			// items.
			Assert.Equal(won, SavedItems(g));
			Assert.Equal("500", g.Saved("金币"));
			Assert.True(float.Parse(g.Saved("免费探索")) > 43000f);
		}
	}

	/// <summary>Each miracle draw costs 156 gems and grants eight prizes and two fragments; the fourth unlocks the bride with the confirm popup.</summary>
	[Fact]
	public void MiracleDrawGrantsEightAndUnlocksABride()
	{
		// 400 gems: 400 − 156 = 244 after the first draw and 88 after the second, which is short
		// for a third.
		using (GameFixture g = MenuTests.Start(50, 400))
		{
			string first = g.Run("call menuMessage OnClickWuqiDetectiveButton", "click q_b_buy", "click quedingbutton", "wait 1", "show");
			Assert.Contains("Money/Gem label \"244\"", first);
			int won = 0;
			for (int i = 1; i <= 8; i++) won += Label(first, "MiracleLottery(Clone)/grid/icon" + i + "/Nember" + i);
			// Captures the bride ID without its trailing P, so a sprite Bride30P gives Bride30.
			// The pattern needs digits ending in 0.
			string bride = Regex.Match(first, "MiracleLottery\\(Clone\\)/LotteryIcon sprite (Bride\\d0)P").Groups[1].Value;
			Assert.NotEqual("", bride);
			Assert.Contains("LotteryIcon/Nember9 label \"x2\"", first);

			string second = g.Run("click continueButton", "click quedingbutton", "wait 1", "show");
			Assert.Contains("Money/Gem label \"88\"", second);
			// The confirm popup is not up right after the second draw; it shows only after the
			// wait below.
			Assert.DoesNotContain("LotteryConfirm(Clone)", second);
			for (int i = 1; i <= 8; i++) won += Label(second, "MiracleLottery(Clone)/grid/icon" + i + "/Nember" + i);
			Assert.Contains("LotteryConfirm(Clone)/ConfirmIcon sprite " + bride + "P", g.Run("wait 2", "show"));
			Assert.DoesNotContain("LotteryConfirm(Clone)", g.Run("click LotteryConfirm(Clone)/yesButton", "show"));

			string shortOfGems = g.Run("click continueButton", "click quedingbutton", "show");
			Assert.Contains("GoumaiQieren(Clone)/Shuoming label \"当前钻石不足，是否跳转到商城购买。\"", shortOfGems);
			Assert.Contains("Money/Gem label \"88\"", shortOfGems);

			Assert.Equal(won, SavedItems(g));
			Assert.Equal("88", g.Saved("宝石"));
			// Two draws of two fragments each give the saved 4.
			Assert.Equal("1", g.Saved("新娘[@ID='" + bride + "']/等级"));
			Assert.Equal("4", g.Saved("新娘[@ID='" + bride + "']/碎片"));
		}
	}

	/// <summary>The claim refuses before the timer ends, then grants the day's row and waits longer; the bundle needs 156 gems.</summary>
	[Fact]
	public void RewardClaimWaitsForTheTimer()
	{
		// A fresh save, whose 50 gold the early screen asserts.
		using (GameFixture g = new GameFixture())
		{
			// Goes menu, then map, then the reward window, and clicks continue before the timer
			// ends, so the claim is refused.
			string early = g.Run("wait 2", "call menuMessage Jinru", "wait 2", "call menuMessage GuanKa", "call menuMessage OnClickRewardButton", "wait 1", "click continue", "show");
			Assert.Contains("Reward(Clone)/grid1/RewardNode(Clone)/nodenumber label \"X100\"", early);
			Assert.Contains("Reward(Clone)/continue/Label label \"请等待\"", early);
			Assert.Contains("Money/Gold label \"50\"", early);

			// Two minutes are enough for the first timer.
			string ready = g.Run("wait 120", "show");
			Assert.Contains("Reward(Clone)/continue/Label label \"领 取\"", ready);
			Assert.Contains("GuanKaObjetc/Lingqu sprite", ready); // the badge on the map's reward button
			string claimed = g.Run("click continue", "show");
			// 50 + 100 = 150 after the X100 row.
			Assert.Contains("Money/Gold label \"150\"", claimed);
			// The badge is gone one frame after the claim.
			Assert.DoesNotContain("Lingqu", g.Run("frames 1", "show"));
			Assert.Contains("Reward(Clone)/grid1/RewardNode(Clone)/nodenumber label \"X150\"", claimed);
			// The next wait is longer, reading 00:03:59 one frame after the claim, and the click
			// below before it ends adds nothing.
			Assert.Contains("Reward(Clone)/time label \"00:03:59\"", g.Run("frames 1", "show"));
			Assert.Contains("Money/Gold label \"150\"", g.Run("click continue", "show"));

			// The bundle is refused because the fresh save has too few gems.
			Assert.Contains("当前钻石不足", g.Run("click buy", "click quedingbutton", "show"));
			g.Run("quit");
			Assert.Equal("150", g.Saved("金币"));
			Assert.Equal("1", g.Saved("护盾"));
			Assert.Equal("2", g.Saved("WhatCount"));
		}
	}

	/// <summary>Help opens and closes, About shows the phone's text, music goes off and on, more games and quit reach the phone.</summary>
	[Fact]
	public void HelpAboutMusicMoreGamesQuit()
	{
		using (GameFixture g = new GameFixture())
		{
			g.Run("wait 2");
			Assert.Contains("Logo/Music/Sprite sprite UI_MusicX", g.Run("call menuMessage OnClickMusicButton", "show"));
			Assert.True(AudioListener.pause);
			Assert.Equal(0, PlayerPrefs.GetInt("isMusic"));
			// The trailing newline keeps UI_MusicX from also matching.
			Assert.Contains("Logo/Music/Sprite sprite UI_Music\n", g.Run("call menuMessage OnClickMusicButton", "show"));
			Assert.False(AudioListener.pause);
			Assert.Equal(1, PlayerPrefs.GetInt("isMusic"));

			g.Run("call menuMessage Jinru", "wait 2", "call menuMessage OnClickbangZhuButton");
			Assert.NotNull(Commands.FindActive("Help(Clone)"));
			g.Run("click Help(Clone)/ColosButton");
			Assert.Null(Commands.FindActive("Help(Clone)"));
			Assert.Contains("About(Clone)/AboutLabel label \"" + PhoneActivity.AboutText + "\"", g.Run("call menuMessage OnClickPaihangButton", "frames 2", "show"));

			// The phone calls print "[phone]" lines to the console. The finally restores the
			// console even if a command throws.
			TextWriter console = Console.Out;
			StringWriter phone = new StringWriter();
			Console.SetOut(phone);
			try { g.Run("call menuMessage OnClickGengduoYouxiButton", "call menuMessage OnClickQuitGameButton"); }
			finally { Console.SetOut(console); }
			Assert.Contains("[phone] GetMoreGameWindow", phone.ToString());
			Assert.Contains("[phone] GetExitWindow", phone.ToString());
		}
	}
}
