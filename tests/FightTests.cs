using System;
using UnityEngine;
using Xunit;

/// <summary>Level types 2-5: strikes by a held touch, the boss's bombs kicked back, ducks, survival.</summary>
public class FightTests
{
	/// <summary>Type 2: kills of the goal's monster after the switch count and clear the level; ten kills in one touch drop the pig.</summary>
	[Fact]
	public void KillsClearTheFightLevel()
	{
		Play("guan2", g =>
		{
			Assert.Contains("GuoGuanMonstersLabel label \"0/5\"", g.Run("show"));
			Player pl = Player.MyStaticPlayer;
			for (int i = 0; i < 2400 && pl.GamePlayStatus != PlayStatus.Fighting; i++) { g.Run("frames 1"); Revive(g); }
			Assert.Contains("ZhanDouDaoJu/", g.Run("show"));
			float pigZ = 0f;
			int loot = 0;
			for (int i = 0; i < 3000 && pl.GuoGuanMonsters < 5; i++)
			{
				GameObject pig = GameObject.Find("FlyingPig(Clone)");
				if (pig) pigZ = pig.transform.position.z;
				else if (pigZ > 6.5f && loot == 0) // struck down before it passed: its drops
					foreach (GameObject o in Engine.Roots())
						if (o.name == "Coin" || o.name.StartsWith("Props_")) loot++;
				// one touch held: birds only until the pig (ten kills) is struck down, as five XiaoZhu end the level
				if (!Strike(g, pig && pigZ < 12f ? pig : Nearest("Monsters", 25f, loot == 0 ? "Niao" : null))) g.Run("frames 1");
				Revive(g);
			}
			Assert.True(loot >= 4); // 3 to 9 coins and stones, and the kill's coin
			Assert.Contains("GuoGuanMonstersLabel label \"5/5\"", g.Run("show"));
			string win = g.Run("wait 8", "show");
			Assert.Contains("Zhanbao(Clone)/plane/biaoti sprite chenggong", win);
			Assert.Contains("nameInfo label \"奔跑500米后杀死5只怪物\"", win);
		});
	}

	/// <summary>Type 3: a red bomb that reaches the runner is kicked back and hurts the boss; at zero health she counts.</summary>
	[Fact]
	public void KickedBombsBeatTheBoss()
	{
		Play("guan5", g =>
		{
			Player pl = Player.MyStaticPlayer;
			int kicks = 0;
			for (int i = 0; i < 6000 && pl.GuoGuanMonsters < 1; i++)
			{
				if (Commands.FindActive("LevelGuideWindow")) g.Run("click LevelGuideWindow");
				foreach (GameObject b in GameObject.FindGameObjectsWithTag("zhadan"))
				{
					ZhaDan z = b.GetComponent<ZhaDan>();
					if (z.TiZhadan == 1) kicks++;
					// into the red bomb's lane, out of the black one's
					if (b.name == "zhadan" && z.TiZhadan == 0 && b.transform.position.y < 1f && Math.Abs(pl.transform.position.x - z.PositionX) > 1f)
						g.Run(z.PositionX < pl.transform.position.x ? "key A" : "key D");
					else if (b.name == "zhadanhei" && b.transform.position.z < 30f && Math.Abs(pl.transform.position.x - b.transform.position.x) < 1f)
						g.Run(pl.transform.position.x > -1f ? "key A" : "key D");
				}
				if (kicks == 1) Assert.Contains("GuoGuanMonstersLabel label \"0/1\"", g.Run("show"));
				g.Run("frames 1");
			}
			Assert.Equal(2, kicks); // 350 health, 200 a kick
			Assert.Contains("GuoGuanMonstersLabel label \"1/1\"", g.Run("show"));
			Assert.Equal(PlayStatus.BossToParkour, pl.GamePlayStatus);
			Assert.Contains("biaoti sprite chenggong", g.Run("wait 10", "show"));
		});
	}

	/// <summary>Type 4: strikes on the giant duck, at any distance, kill it and its kill counts.</summary>
	[Fact]
	public void DuckKillCounts()
	{
		Play("guan10", g =>
		{
			Player pl = Player.MyStaticPlayer;
			Assert.Equal(PlayStatus.Fighting, pl.GamePlayStatus);
			bool seen = false;
			for (int i = 0; i < 3000 && pl.GuoGuanMonsters < 1; i++)
			{
				GameObject duck = GameObject.Find("YaZi(Clone)");
				seen |= duck;
				GameObject m = Nearest("Monsters", 20f);
				if (!Strike(g, m ? m : duck && duck.transform.position.z < 50 ? duck : null)) g.Run("frames 1");
				Revive(g);
			}
			Assert.True(seen);
			Assert.Null(GameObject.Find("YaZi(Clone)"));
			Assert.Contains("GuoGuanMonstersLabel label \"1/1\"", g.Run("show"));
			Assert.Contains("nameInfo label \"杀死1个大黄鸭\"", g.Run("wait 10", "show"));
		});
	}

	/// <summary>Type 5 (level 7's extra cell): the endless run goes on until HP 0, then the REWARD report with its distance and its stars.</summary>
	[Fact]
	public void SurvivalEndsWithTheRewardReport()
	{
		Play("WuJin", g =>
		{
			Player pl = Player.MyStaticPlayer;
			Assert.DoesNotContain("RenWu/", g.Run("show"));
			for (int i = 0; i < 9000 && pl.HP > 0; i++)
			{
				// run into the nearest obstacle ahead
				GameObject o = Nearest("Obstacle", 40f);
				if (o && Math.Abs(o.transform.position.x - pl.transform.position.x) > 1.5f)
					g.Run(o.transform.position.x < pl.transform.position.x ? "key A" : "key D");
				else g.Run("frames 1");
			}
			string report = g.Run("wait 2", "show");
			Assert.Contains("nameLabel label \"奔跑距离：\"", report);
			Assert.Contains("nameInfo label \"" + (int)pl.Srg.Fraction + "m\"", report);
			Assert.True(pl.Srg.Fraction < 4000);
			Assert.DoesNotContain("plane/xing1 sprite", report); // under 4000 m: no star
			Assert.Contains("Button2Label", report);
		});
	}

	// ---- helpers ----

	/// <summary>A save at level 10 (the map open to 10 and the endless cell), a seeded run, entering the cell.</summary>
	static void Play(string cell, Action<GameFixture> run)
	{
		using (GameFixture g = GameFixture.Edited("当前关卡", "10"))
		{
			UnityEngine.Random.seed = 7;
			RunTests.Enter(g, cell);
			Assert.Contains("scene GamePlay", g.Run("show"));
			run(g);
		}
	}

	/// <summary>A death opens the FAIL report: its free revive goes on with the fight.</summary>
	static void Revive(GameFixture g)
	{
		if (Player.MyStaticPlayer.HP <= 0 && Commands.FindActive("Button1")) g.Run("click Button1");
	}

	/// <summary>The nearest object with the tag (and name, if given) ahead of the runner, within the distance.</summary>
	static GameObject Nearest(string tag, float within, string name = null)
	{
		GameObject best = null;
		foreach (GameObject m in GameObject.FindGameObjectsWithTag(tag))
			if ((name == null || m.name == name) && m.transform.position.z > 9f && m.transform.position.z < 7.95f + within && (!best || m.transform.position.z < best.transform.position.z))
				best = m;
		return best;
	}

	/// <summary>The held touch moves down across the target's box where the plain camera shows it.</summary>
	static bool Strike(GameFixture g, GameObject target)
	{
		if (!target) return false;
		Vector3 p = Camera.main.WorldToScreenPoint(target.transform.position + target.GetComponent<BoxCollider>().center);
		g.Run(string.Format("touch {0:0} {1:0}", p.x, Math.Min(p.y + 20f, 1279f)), string.Format("touch {0:0} {1:0}", p.x, Math.Min(p.y - 40f, 1279f)));
		return true;
	}
}
