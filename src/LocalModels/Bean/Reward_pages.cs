namespace LocalModels.Bean{
	/// <summary>
	/// One claim of the daily reward: the day (sigintime) and up to four items (H_BuyDaoJu key and
	/// count; a count of 0 is no item).
	/// </summary>
	public class Reward_pages : LocalBean{
		public int sigintime;
		public string nodename1;
		public int nodenumber1;
		public string nodename2;
		public int nodenumber2;
		public string nodename3;
		public int nodenumber3;
		public string nodename4;
		public int nodenumber4;
	}

	public class Reward_pagesBuilder : BeanBuilder{
		public LocalBean createBean(){ return new Reward_pages(); }
		public string GetFilename(){ return "LocalModels/Reward_pages"; }
	}
}
