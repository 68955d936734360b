/*
 * Process-wide factory for the platform collections, handing back the abstract SpcfStack and
 * SpcfMap types backed by the PortabilitySpecific implementations.
 */
using Intuit.Spc.Foundations.Portability.Collections;
using Intuit.Spc.Foundations.PortabilitySpecific.Collections;

namespace Intuit.Spc.Foundations.Portability
{
	/// <summary>
	/// Creates this platform's collections.
	/// </summary>
	public class SpcfFactory
	{
		#region Variables
		private static readonly SpcfFactory mInstance = new SpcfFactory();
		#endregion

		#region Accessors And Mutators
		public static SpcfFactory Instance
		{
			get { return mInstance; }
		}
		#endregion

		#region Methods
		public SpcfStack<T> CreateStack<T>()
		{
			return new SpcfStackImpl<T>();
		}

		/// <summary>
		/// Capacity only presizes the underlying Dictionary; a negative value throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public SpcfMap<K, V> CreateHashMap<K, V>(int capacity)
		{
			return new SpcfHashMapImpl<K, V>(capacity);
		}
		#endregion
	}
}
