namespace Intuit.Spc.Foundations.Portability.Collections
{
	/// <summary>
	/// A collection whose items are kept in order and read by index.
	/// </summary>
	public abstract class SpcfList<T> : SpcfCollection<T>
	{
		#region Methods
		public abstract T GetItem(int index);
		#endregion
	}
}
