/*
 * Creates each table's LocalModel only when its getter is first called, passing in that table's
 * builder, and keeps it in a field. Later calls return the same instance. The three getters share
 * no state.
 */
using LocalModels.Bean;
namespace LocalModels{
	/// <summary>
	/// The local tables, each read once on first use.
	/// </summary>
	public class LocalModelManager : Singleton<LocalModelManager>{
		private LocalModel<Reward_pages> m_reward_pages;
		private LocalModel<Vip_vip> m_vip_vip;
		private LocalModel<Vip_props> m_vip_props;

		public LocalModel<Reward_pages> GetReward_pagesModelInstance(){
			if (m_reward_pages == null) m_reward_pages = new LocalModel<Reward_pages>(new Reward_pagesBuilder());
			return m_reward_pages;
		}

		public LocalModel<Vip_vip> GetVip_vipModelInstance(){
			if (m_vip_vip == null) m_vip_vip = new LocalModel<Vip_vip>(new Vip_vipBuilder());
			return m_vip_vip;
		}

		public LocalModel<Vip_props> GetVip_propsModelInstance(){
			if (m_vip_props == null) m_vip_props = new LocalModel<Vip_props>(new Vip_propsBuilder());
			return m_vip_props;
		}
	}
}
