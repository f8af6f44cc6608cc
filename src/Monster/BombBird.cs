using UnityEngine;
using System.Collections;
namespace Monster
{
	/// <summary>
	/// Bomb dropped by a ZhaDanNiao when it is hit.
	/// </summary>
	public class BombBird : Bomb
	{
		public override void SetStart(PlayerProperties ppts)
		{
			base.SetStart(ppts);
			base.EffectPath = "SpecialEfficacy/zhadanTexiao";
			base.HurtingNumber = ppts.BombATK;
		}
		/// <summary>
		/// Knocks back and damages every monster tagged "Monsters" except BaoZouNiao, with damage
		/// delayed 0 to 0.5 seconds each so hits are staggered.
		/// </summary>
		protected override void Hurting()
		{
			GameObject[] array = GameObject.FindGameObjectsWithTag("Monsters");
			GameObject[] array2 = array;
			for (int i = 0; i < array2.Length; i++)
			{
				GameObject gameObject = array2[i];
				Monsters component = gameObject.GetComponent<Monsters>();
				if (component && component.RunMonsterWho != MonsterWho.BaoZouNiao)
				{
					component.Blow(Random.Range(0f, 0.5f), base.HurtingNumber, false);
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
