namespace Intuit.Spc.Foundations.Portability.Collections
{
	/// <summary>
	/// A last in, first out collection.
	/// </summary>
	public abstract class SpcfStack<T>
	{
		#region Methods
		public abstract int Size { get; }

		public abstract void Push(T item);

		public abstract T Pop();

		public abstract void Clear();
		#endregion
	}
}
