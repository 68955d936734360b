using System;

namespace Intuit.Spc.Foundations.Primary.Logging
{
	/// <summary>
	/// Hands out the logger of a type.
	/// </summary>
	public static class SpcfLogManager
	{
		#region Methods
		public static SpcfLogger GetLogger(Type type)
		{
			return new SpcfLogger(type.Name);
		}
		#endregion
	}
}
