using Intuit.Spc.Foundations.PortabilitySpecific.Collections;

namespace Intuit.Spc.Foundations.Portability.Collections
{
	/// <summary>
	/// Helpers for collections.
	/// </summary>
	public static class SpcfCollectionsUtil
	{
		#region Methods
		/// <summary>
		/// A new empty list.
		/// </summary>
		public static SpcfList<T> EmptyList<T>()
		{
			return new SpcfArrayListImpl<T>();
		}
		#endregion
	}
}
