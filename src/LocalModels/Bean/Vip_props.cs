namespace LocalModels.Bean{
	/// <summary>
	/// An item a VIP tier grants; propsname is its sprite and its H_BuyDaoJu key.
	/// </summary>
	public class Vip_props : LocalBean{
		public string propsname;
	}

	public class Vip_propsBuilder : BeanBuilder{
		public LocalBean createBean(){ return new Vip_props(); }
		public string GetFilename(){ return "LocalModels/Vip_props"; }
	}
}
