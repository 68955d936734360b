namespace Intuit.Spc.Foundations.Portability.Collections
{
	/// <summary>
	/// Values looked up by key.
	/// </summary>
	public abstract class SpcfMap<K, V>
	{
		#region Methods
		public abstract int Size { get; }

		public abstract void Add(K key, V value);

		public abstract V GetItem(K key);

		public abstract SpcfCollection<K> KeyList { get; }
		#endregion
	}
}
