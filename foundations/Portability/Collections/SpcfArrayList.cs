using Intuit.Spc.Foundations.PortabilitySpecific.Collections;

namespace Intuit.Spc.Foundations.Portability.Collections
{
	/// <summary>
	/// A list backed by an array.
	/// </summary>
	public abstract class SpcfArrayList<T> : SpcfList<T>
	{
		#region Methods
		public static SpcfArrayList<U> CreateInstance<U>(int capacity)
		{
			return new SpcfArrayListImpl<U>(capacity);
		}
		#endregion
	}
}
