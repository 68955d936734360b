using System;

namespace Intuit.Spc.Foundations.Primary.Config
{
	/// <summary>
	/// The entries of one configuration module.
	/// </summary>
	public interface ISpcfConfiguration
	{
		/// <summary>
		/// The entry's text, or null where there is no such entry.
		/// </summary>
		String GetString(String key);
	}
}
