using System;
using UnityEngine;
using Xunit;

/// <summary>The level map, entering a level, the run and pause.</summary>
public class RunTests
{
	/// <summary>
	/// Plays on a save whose elements under 玩家属性 are first set as given (path, text pairs),
	/// with the random layout fixed.
	/// </summary>
	internal static void Play(Action<GameFixture> test, params string[] save)
	{
		using (GameFixture g = GameFixture.Edited(save))
		{
			UnityEngine.Random.seed = 1;
			test(g);
		}
	}

	/// <summary>Title, the map, the cell, GuanKaPlay, then the loading bar and the countdown.</summary>
	internal static void Enter(GameFixture g, string cell)
	{
		g.Run("wait 2", "call menuMessage Jinru", "wait 2", "call menuMessage GuanKa",
			"call " + cell + "/Button GuankaButton " + cell + "/Button", "call menuMessage GuanKaPlay", "wait 6");
		if (Commands.FindActive("LevelGuideWindow")) g.Run("click LevelGuideWindow");
	}

	internal static Player P { get { return Player.MyStaticPlayer; } }

	/// <summary>The map shows the save's stars and locks; a cell shows its goal; entering takes 6 stamina.</summary>
	[Fact]
	public void MapShowsTheSaveAndEnteringTakesStamina()
	{
		Play(g =>
		{
			string map = g.Run("wait 2", "call menuMessage Jinru", "wait 2", "call menuMessage GuanKa", "show");
			Assert.Contains("GuankaPlan1/guan1/xx2 sprite xingxing", map);
			Assert.DoesNotContain("guan1/xx3", map);
			Assert.NotNull(Commands.FindActive("guan3/Button"));
			Assert.Equal("no active object guan4/Button", g.Run("call guan4/Button GuankaButton guan4/Button"));
			string cell = g.Run("call guan3/Button GuankaButton guan3/Button", "show");
			Assert.Contains("GuanKaXuanZhe/GuanKaShuoMing label \"关卡目标: 收集3个物品\"", cell);
			Assert.Contains("GuanKaXuanZhe/JiangLiJinBi0 label \"X39\"", cell);
			Assert.DoesNotContain("GuanKaXuanZhe/", g.Run("call menuMessage GuanKaBack", "show"));

			g.Run("call guan3/Button GuankaButton guan3/Button", "call menuMessage GuanKaPlay");
			Assert.Equal(94, PlayerProperties.ppts.Prop_Item_Tili);
			Assert.Contains("scene GamePlay", g.Run("wait 2", "show"));
			Assert.Equal(3, PlayerProperties.ppts.LevelNumber);
		}, "当前关卡", "3", "所有关卡/关卡[1]/星星", "2");
	}

	/// <summary>Short of stamina the stamina panel opens instead; unlimited stamina takes none.</summary>
	[Fact]
	public void StaminaShortOrUnlimited()
	{
		Play(g =>
		{
			g.Run("wait 2", "call menuMessage Jinru", "wait 2", "call menuMessage GuanKa", "call guan1/Button GuankaButton guan1/Button", "call menuMessage GuanKaPlay");
			Assert.Equal(5, PlayerProperties.ppts.Prop_Item_Tili);
			Assert.True(PlayerProperties.ppts.m_manual.IsOpen());
			Assert.Contains("scene MeunMain", g.Run("wait 3", "show"));
		}, "体力", "5");
		Play(g =>
		{
			Enter(g, "guan1");
			Assert.Equal(5, PlayerProperties.ppts.Prop_Item_Tili);
			Assert.Contains("scene GamePlay", g.Run("show"));
		}, "体力", "5", "无限体力", "1");
	}

	/// <summary>The run moves by itself; D and A (and swipes) change lanes, W jumps, S slides; coins count; an obstacle costs HP.</summary>
	[Fact]
	public void RunLanesJumpSlideCoinsAndAHit()
	{
		Play(g =>
		{
			Enter(g, "guan1");
			string start = g.Run("show");
			Assert.Contains("Rungame/HPObject2 sprite xueliang", start);
			Assert.Null(Commands.FindActive("Bride10(Clone)"));
			Assert.Equal(0f, P.transform.position.x);
			g.Run("key D", "wait 0.5");
			Assert.Equal(3f, P.transform.position.x, 2);
			g.Run("key A", "wait 0.5");
			Assert.Equal(0f, P.transform.position.x, 2);
			g.Run("drag 360 640 160 640", "wait 0.5");
			Assert.Equal(-3f, P.transform.position.x, 2);
			g.Run("drag 160 640 360 640", "wait 0.5");
			Assert.Equal(0f, P.transform.position.x, 2);
			g.Run("key W", "frames 5");
			Assert.True(P.transform.position.y > 1f);
			g.Run("wait 1", "key S");
			Assert.Equal(RunStatus.Glide, P.PlayerRunStatus);

			g.Run("key D");
			for (int i = 0; i < 40 && P.HP == 3; i++) g.Run("frames 5");
			string run = g.Run("show");
			Assert.Matches("Rungame/JinbiLabel label \"[1-9]", run);
			Assert.Equal(2, P.HP);
			Assert.DoesNotContain("Rungame/HPObject2", run);
			Assert.Contains("Rungame/HPObject1 sprite xueliang", run);
			Assert.True(P.Srg.Fraction > 100f);
		});
	}

	/// <summary>Sprinting, the runner takes the coins in its lane as a plain run does (Unity's 0.02 s physics steps).</summary>
	[Fact]
	public void SprintTakesTheCoinsInItsLane()
	{
		Play(g =>
		{
			Enter(g, "guan1");
			g.Run("call Player WudiChongCi");
			foreach (GameObject c in GameObject.FindGameObjectsWithTag("jingbi")) UnityEngine.Object.Destroy(c);
			for (int i = 0; i < 10; i++)
			{
				GameObject coin = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("ObstaclePrefab/Gold"));
				coin.transform.parent = P.Srg.SceneRunObject[1].transform;
				coin.transform.localPosition = new Vector3(0f, 1f, 5f + 2.5f * i);
			}
			g.Run("wait 3");
			Assert.True(P.Srg.JinbiNember >= 9); // one a frame's single step only enters may pass, as in Unity
		}, "GuidesState3", "1", "冲刺", "1");
	}

	/// <summary>In a collect level the goal's item is taken within 1.5 m of the runner, in a side lane too (past the player's box).</summary>
	[Fact]
	public void ASideLaneTakesTheGoalsItem()
	{
		Play(g =>
		{
			Enter(g, "guan1");
			g.Run("key A", "wait 0.5");
			GameObject rose = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("ObstaclePrefab/MeiGui"));
			rose.name = "MeiGui";
			rose.transform.parent = P.Srg.SceneRunObject[1].transform;
			rose.transform.position = P.transform.position + new Vector3(1.2f, 1f, 10f);
			int taken = P.GuoGuanMonsters;
			g.Run("wait 1");
			Assert.False(rose);
			Assert.Equal(taken + 1, P.GuoGuanMonsters);
		});
	}

	/// <summary>Pause freezes the run, resume counts down from 3, losing focus pauses, leaving keeps the coins.</summary>
	[Fact]
	public void PauseResumeAndLeave()
	{
		Play(g =>
		{
			Enter(g, "guan1");
			g.Run("wait 4");
			string paused = g.Run("call MenuMessage ZhanTing", "show");
			Assert.Equal(0f, Time.timeScale);
			Assert.Contains("Restart/ButtonLabel0 label \"继续游戏\"", paused);
			float at = P.Srg.Fraction;
			g.Run("wait 2");
			Assert.Equal(at, P.Srg.Fraction);
			Assert.Contains("MenuMessage/DaoJiShi label \"3\"", g.Run("call MenuMessage zhantingjieshu", "frames 1", "show"));
			Assert.Contains("MenuMessage/DaoJiShi label \"1\"", g.Run("wait 2.5", "show"));
			g.Run("wait 1");
			Assert.Equal(1f, Time.timeScale);
			Assert.True(P.Srg.Fraction > at);

			Assert.Contains("Restart/ButtonLabel1 label \"返回菜单\"", g.Run("focus false", "frames 2", "show"));
			Assert.Equal(0f, Time.timeScale);
			int coins = P.Srg.JinbiNember;
			Assert.True(coins > 0);
			Assert.Contains("scene MeunMain", g.Run("call MenuMessage backMenu", "wait 2", "show"));
			Assert.Equal((50 + coins).ToString(), g.Saved("金币"));
			Assert.Equal(50 + coins, PlayerProperties.ppts.Gold);
		});
	}
}
