using System;

using Intuit.Spc.Foundations.Portability.Collections;

namespace Intuit.Spc.Foundations.Component.Factory
{
	/// <summary>
	/// Base of the component factories, and holder of the process-wide one.
	/// </summary>
	public abstract class SpcfComponentFactory : ISpcfComponentFactory
	{
		#region Variables
		private static ISpcfComponentFactory mInstance;
		#endregion

		#region Accessors And Mutators
		/// <summary>
		/// The process-wide factory that callers look components up in.
		/// </summary>
		public static ISpcfComponentFactory Instance
		{
			get { return mInstance; }
			set { mInstance = value; }
		}
		#endregion

		#region Methods
		public abstract T GetComponent<T>(String name);

		public abstract T GetComponent<T>(String name, Type requiredType);

		public abstract SpcfMap<String, T> GetComponentsOfType<T>(Type requiredType);

		public abstract T GetDefaultComponentOfType<T>(Type requiredType);

		public abstract bool ContainsComponent(String name);

		public abstract Type GetComponentType(String name);
		#endregion
	}
}
