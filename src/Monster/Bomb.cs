/*
 * Base for falling bombs that drop and then damage monsters. SetStart detaches the bomb from its
 * parent and disables its collider; subclasses then set EffectPath and HurtingNumber. Each frame
 * Down moves it downward until its height reaches 2.5. Dang then spawns the effect loaded from
 * EffectPath, runs the subclass's Hurting and destroys the bomb.
 */
using UnityEngine;
namespace Monster
{
	public abstract class Bomb : MonoBehaviour
	{
		private string m_effectPath = string.Empty;
		private int m_hurtingNumber;
		protected string EffectPath
		{
			get
			{
				return this.m_effectPath;
			}
			set
			{
				this.m_effectPath = value;
			}
		}
		protected int HurtingNumber
		{
			get
			{
				return this.m_hurtingNumber;
			}
			set
			{
				this.m_hurtingNumber = value;
			}
		}
		public virtual void SetStart(PlayerProperties ppts)
		{
			base.transform.parent = null;
			base.gameObject.collider.enabled = false;
		}
		private void Update()
		{
			this.Down();
		}
		protected virtual void Down()
		{
			// Falls at 30 units per second whatever the frame rate, in the bomb's local down
			// direction.
			base.transform.Translate(0f, -30f * Time.deltaTime, 0f);
			if (base.transform.position.y <= 2.5f)
			{
				this.Dang();
			}
		}
		protected virtual void Dang()
		{
			this.CreateEffect();
			this.Hurting();
			this.DestroyLocal();
		}
		protected GameObject CreateEffect()
		{
			GameObject gameObject = Resources.Load<GameObject>(this.m_effectPath);
			Object.Instantiate(gameObject, base.transform.position, Quaternion.identity);
			return gameObject;
		}
		protected void DestroyLocal()
		{
			Object.Destroy(base.gameObject);
		}
		protected abstract void Hurting();
	}
}
