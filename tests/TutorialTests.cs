/*
 * Checks the guide hand ("xiaoshou") through the menu and run steps, and its saved progress. Hand
 * and MapHand are the lines "show" prints for the hand in the button guide window and in the level
 * map's guide window. Each GuidesStateN entry reads "0" while its hand is up and "1" once passed.
 * Restarts on the same Save folder show that passed steps stay gone. The second test plays level 1
 * with a fixed Random seed until it is won, then plays level 2 until its tip appears.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
	/// <summary>
	/// Hand is matched as a substring of "show" output, so it finds the hand under any button in
	/// the guide window.
	/// </summary>
	const string Hand = "Camera/ButtonGuideWindow/Guide/xiaoshou(Clone) sprite xiaoshou";
	const string MapHand = "GuanKaUI(Clone)/LevelGuideWindow(Clone)/AnchorGuanKa/xiaoshou(Clone) sprite xiaoshou";

	/// <summary>Menu steps: start game, level 1 cell, challenge; then upgrade, free upgrade, return; each saved and gone after a restart.</summary>
	[Fact]
	public void MenuStepsInOrder()
	{
		using (GameFixture g = new GameFixture())
		{
			string menu = g.Run("wait 2", "call menuMessage Jinru", "wait 2", "show");
			Assert.Contains(Hand, menu);
			Assert.NotNull(Commands.FindActive("ButtonGuideWindow/Guide/PlayGame(Clone)"));
			Assert.Equal("0", g.Saved("GuidesState1"));

			// Opening the level map moves the hand from the button window to the map and saves
			// GuidesState1 as "1".
			string map = g.Run("call menuMessage GuanKa", "frames 1", "show");
			Assert.DoesNotContain(Hand, map);
			Assert.Contains(MapHand, map);
			Assert.Contains("LevelGuideWindow(Clone)/AnchorGuanKa/guan1(Clone)/Guan label \"1\"", map);
			Assert.Equal("1", g.Saved("GuidesState1"));

			string popup = g.Run("call guan1/Button GuankaButton guan1/Button", "frames 1", "show");
			Assert.DoesNotContain(MapHand, popup);
			Assert.Contains(Hand, popup);
			Assert.NotNull(Commands.FindActive("ButtonGuideWindow/Guide/Button2(Clone)"));
			Assert.Equal("0", g.Saved("GuidesState2"));

			// Upgrade waits for the level, battle and revive steps, which the runs pass.
			foreach (GuidesState s in new[] { GuidesState.CollectLevel, GuidesState.BattleLevel, GuidesState.Revival })
				GuidesData.getSingleton().SetGuidesScript(s, true);
			// Quit and restart so the menu is rebuilt from the save with the preset steps passed,
			// which brings up the upgrade step.
			g.Run("quit");
			using (GameFixture again = new GameFixture(g.Save))
			{
				string up = again.Run("wait 2", "call menuMessage Jinru", "wait 2", "show");
				Assert.Contains(Hand, up);
				// PlayGame has no guide now because GuidesState1 was saved as passed.
				Assert.Null(Commands.FindActive("ButtonGuideWindow/Guide/PlayGame(Clone)"));
				Assert.NotNull(Commands.FindActive("ButtonGuideWindow/Guide/Shengji(Clone)"));

				string free = again.Run("call menuMessage ShengJiKey", "show");
				Assert.Contains("Camera/Anchor/PlayerUP/ShengJiText label \"免费升级\"", free);
				Assert.Contains(Hand, free);
				Assert.Equal("0", again.Saved("GuidesState5"));

				// ShengJi does the upgrade, saves step 5 as passed, and puts the hand on Back for
				// step 6.
				string ret = again.Run("call menuMessage ShengJi", "show");
				Assert.Contains(Hand, ret);
				Assert.NotNull(Commands.FindActive("ButtonGuideWindow/Guide/Back(Clone)"));
				Assert.Equal("1", again.Saved("GuidesState5"));
				Assert.Equal("0", again.Saved("GuidesState6"));

				string back = again.Run("call menuMessage Back", "wait 1", "show");
				Assert.Contains("Camera/Anchor/KaiShi/", back);
				Assert.DoesNotContain("xiaoshou", back);
				Assert.Equal("1", again.Saved("GuidesState6"));
				again.Run("quit");
			}
			// With every menu step saved as passed, no hand appears in the menu, the map or the
			// guan2 popup.
			using (GameFixture third = new GameFixture(g.Save))
			{
				string all = third.Run("wait 2", "call menuMessage Jinru", "wait 2", "show", "call menuMessage GuanKa",
					"call guan2/Button GuankaButton guan2/Button", "show", "call menuMessage Back", "call menuMessage Back", "show");
				Assert.DoesNotContain("xiaoshou", all);
			}
		}
	}

	/// <summary>Run steps: the won level-1 report's next hand saves the level step; the in-run tip (event 17) freezes time until clicked, at level 1's start and level 2's switch.</summary>
	[Fact]
	public void NextOnTheReportAndInRunTip()
	{
		using (GameFixture g = new GameFixture())
		{
			string collect = g.Run("wait 2", "call menuMessage Jinru", "wait 2", "call menuMessage GuanKa", "call guan1/Button GuankaButton guan1/Button",
				"call menuMessage GuanKaPlay", "wait 6", "show");
			// The event 17 tip shows the level goal and sets Time.timeScale to 0.
			Assert.Contains("Camera/Anchor/LevelGuideWindow/LevelGoal label \"关卡目标：收集3个物品\"", collect);
			Assert.Equal(0f, Time.timeScale);
			// Identical output after three more seconds shows that nothing advances while time is
			// frozen.
			Assert.Equal(collect, g.Run("wait 3", "show"));
			g.Run("click LevelGuideWindow");
			// A fixed seed makes the run the same each time, so the win is reached within the
			// loop's limit.
			UnityEngine.Random.seed = 1;
			string report = "";
			// This polls at most 120 one-second waits and stops when the report shows the
			// chenggong sprite.
			for (int i = 0; i < 120 && !report.Contains("chenggong"); i++)
			{
				// a fall before the win: the revive is free before the battle step
				if (report.Contains("biaoti sprite shibai")) g.Run("click Button1");
				report = g.Run("wait 1", "show");
			}
			Assert.Contains("Camera/Anchor/Zhanbao(Clone)/plane/biaoti sprite chenggong", report);
			Assert.Contains("Camera/ButtonGuideWindow/Guide/Button1(Clone)/Button1Label label \"下一关\"", report);
			Assert.Contains(Hand, report);
			Assert.Equal("0", g.Saved("GuidesState2"));

			// Clicking the next-level button saves GuidesState2 as "1" and returns to the map with
			// guan2 shown.
			string map = g.Run("click Button1", "wait 8", "show");
			Assert.DoesNotContain(Hand, map);
			Assert.Contains("LevelGuideWindow(Clone)/AnchorGuanKa/guan2(Clone)/Guan label \"2\"", map);
			Assert.Equal("1", g.Saved("GuidesState2"));

			// the fight level's tip comes at its switch only, not at the start
			string tip = g.Run("call guan2/Button GuankaButton guan2/Button", "call menuMessage GuanKaPlay", "wait 6", "show");
			Assert.DoesNotContain("LevelGoal", tip);
			// This polls at most 60 seconds for the LevelGoal tip and clicks Button1 after any
			// fall.
			for (int i = 0; i < 60 && !tip.Contains("LevelGoal"); i++)
			{
				if (tip.Contains("biaoti sprite shibai")) g.Run("click Button1");
				tip = g.Run("wait 1", "show");
			}
			Assert.Contains("Camera/Anchor/LevelGuideWindow/LevelGoal label \"关卡目标：杀死5只怪物\"", tip);

			// Clicking the tip closes it and restores timeScale to 1, while GuidesState3 stays
			// saved as "0".
			string run = g.Run("click LevelGuideWindow", "frames 1", "show");
			Assert.DoesNotContain("LevelGuideWindow", run);
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal("0", g.Saved("GuidesState3"));
		}
	}
}
