namespace LocalModels.Bean{
	/// <summary>
	/// One VIP tier (id 1..3): four items (Vip_props ids and counts) and the privileges shown.
	/// </summary>
	public class Vip_vip : LocalBean{
		public int path1;
		public int path1number;
		public int path2;
		public int path2number;
		public int path3;
		public int path3number;
		public int path4;
		public int path4number;
		public int privilege;
		public int proptime;
		public int rebirthnumber;
		public int lotteryfree;
		public int power;
	}

	public class Vip_vipBuilder : BeanBuilder{
		public LocalBean createBean(){ return new Vip_vip(); }
		public string GetFilename(){ return "LocalModels/Vip_vip"; }
	}
}
