using Xunit;
using Xunit.Abstractions;
using UnityEngine;
public class TmpProbe
{
	readonly ITestOutputHelper o;
	public TmpProbe(ITestOutputHelper o) { this.o = o; }
	[Fact]
	public void Probe()
	{
		using (GameFixture g = new GameFixture())
		{
			g.Run("wait 2", "call menuMessage Jinru", "wait 2", "call menuMessage GuanKa", "call guan1/Button GuankaButton guan1/Button", "call menuMessage GuanKaPlay", "wait 6", "key D", "wait 1");
			int hp = Player.MyStaticPlayer.HP;
			for (int i = 0; i < 900; i++)
			{
				g.Run("frames 1");
				Vector3 pp = Player.MyStaticPlayer.transform.position;
				foreach (string tag in new string[] { "Obstacle", "HuaDi" })
				foreach (GameObject go in GameObject.FindGameObjectsWithTag(tag))
					if (Mathf.Abs(go.transform.position.z - 9f) < 0.6f && Mathf.Abs(go.transform.position.x - pp.x) < 1f)
						o.WriteLine(i + " near " + go.name + "@" + go.transform.position + " HP " + Player.MyStaticPlayer.HP + " fuhuo " + Player.MyStaticPlayer.FuHuoKey);
				if (Player.MyStaticPlayer.HP != hp) { hp = Player.MyStaticPlayer.HP; o.WriteLine(i + " HP now " + hp); }
			}
			o.WriteLine(g.Run("show"));
		}
	}
}
