using UnityEngine;
using System.Collections;
namespace Monster
{
	/// <summary>
	/// Bomb dropped by a BaoZouNiao; it hurts every monster and the hero.
	/// </summary>
	public class RagingBird : Bomb
	{
		public override void SetStart(PlayerProperties ppts)
		{
			base.SetStart(ppts);
			base.EffectPath = "SpecialEfficacy/E_Hit_Niao";
			base.HurtingNumber = ppts.BombATK;
		}
		protected override void Hurting()
		{
			GameObject[] array = GameObject.FindGameObjectsWithTag("Monsters");
			GameObject[] array2 = array;
			for (int i = 0; i < array2.Length; i++)
			{
				GameObject gameObject = array2[i];
				Monsters component = gameObject.GetComponent<Monsters>();
				if (component)
				{
					// Delayed knockback damage for all monsters, between 0.5 and 1 second later.
					component.Blow(Random.Range(0.5f, 1f), base.HurtingNumber, false);
				}
			}
			Player component2 = GameObject.Find("Player").GetComponent<Player>();
			if (component2)
			{
				// Costs the hero 1 HP every time it goes off.
				component2.DotHeroHp(1);
			}
			GameObject[] array3 = GameObject.FindGameObjectsWithTag("Monsters");
			GameObject[] array4 = array3;
			for (int j = 0; j < array4.Length; j++)
			{
				GameObject gameObject2 = array4[j];
				Monsters component3 = gameObject2.GetComponent<Monsters>();
				// Immediate second hit with isMiaosha, which applies at any distance and never
				// drops new bombs.
				if (component3)
				{
					component3.Lessblood(PlayerProperties.ppts.BombATK, true);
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
