namespace LocalModels{
	/// <summary>
	/// One row of a local table; every row has an id.
	/// </summary>
	public abstract class LocalBean{
		public int id;
	}
}
