/*
 * Bomb dropped by a ZhaDanNiao when it is hit; it deals the player's BombATK when it lands.
 */
using UnityEngine;
using System.Collections;
namespace Monster
{
	public class BombBird : Bomb
	{
		public override void SetStart(PlayerProperties ppts)
		{
			base.SetStart(ppts);
			base.EffectPath = "SpecialEfficacy/zhadanTexiao";
			base.HurtingNumber = ppts.BombATK;
		}
		protected override void Hurting()
		{
			// Every Monsters-tagged object with a Monsters component except BaoZouNiao gets a
			// knockback. Its damage lands after a random delay of 0 to 0.5 seconds.
			foreach (GameObject monsterObject in GameObject.FindGameObjectsWithTag("Monsters"))
			{
				Monsters monster = monsterObject.GetComponent<Monsters>();
				if (monster && monster.RunMonsterWho != MonsterWho.BaoZouNiao)
				{
					monster.Blow(Random.Range(0f, 0.5f), base.HurtingNumber, false);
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
