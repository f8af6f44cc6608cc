/*
 * Bomb dropped by a BaoZouNiao when it is hit.
 */
using UnityEngine;
using System.Collections;
namespace Monster
{
	public class RagingBird : Bomb
	{
		public override void SetStart(PlayerProperties ppts)
		{
			base.SetStart(ppts);
			base.EffectPath = "SpecialEfficacy/E_Hit_Niao";
			base.HurtingNumber = ppts.BombATK;
		}
		/// <summary>
		/// Each monster is hit twice. First comes a delayed knockback hit after 0.5 to 1 seconds.
		/// Then an immediate BombATK hit follows once the player has lost 1 HP.
		/// </summary>
		protected override void Hurting()
		{
			foreach (GameObject monsterObject in GameObject.FindGameObjectsWithTag("Monsters"))
			{
				Monsters monster = monsterObject.GetComponent<Monsters>();
				if (monster)
				{
					monster.Blow(Random.Range(0.5f, 1f), base.HurtingNumber, false);
				}
			}
			// The Find call looks up the object named Player.
			Player player = GameObject.Find("Player").GetComponent<Player>();
			if (player)
			{
				player.DotHeroHp(1);
			}
			foreach (GameObject monsterObject in GameObject.FindGameObjectsWithTag("Monsters"))
			{
				Monsters monster = monsterObject.GetComponent<Monsters>();
				if (monster)
				{
					// Passing true skips Lessblood's distance check. It also stops a hit
					// ZhaDanNiao or BaoZouNiao from dropping another bomb.
					monster.Lessblood(PlayerProperties.ppts.BombATK, true);
				}
			}
		}
		private IEnumerator Wait(Monsters monster)
		{
			yield return new WaitForSeconds(0.2f);
			if (monster)
			{
				monster.Lessblood(base.HurtingNumber, false);
			}
		}
	}
}
