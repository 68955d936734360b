using System;

namespace Intuit.Spc.Foundations.Portability
{
	/// <summary>
	/// Checks method parameters and throws the standard argument exceptions.
	/// </summary>
	public static class SpcfParamValidator
	{
		#region Methods
		public static void CheckIsNotNull(Object value, String name)
		{
			if (value == null)
			{
				throw new ArgumentNullException(name);
			}
		}

		/// <summary>
		/// Null gives ArgumentNullException, an empty or white space string ArgumentException.
		/// </summary>
		public static void CheckIsNotNullOrBlankString(String value, String name)
		{
			CheckIsNotNull(value, name);
			if (value.Trim().Length == 0)
			{
				throw new ArgumentException(name + " cannot be blank", name);
			}
		}
		#endregion
	}
}
