/*
 * Wraps a URL string unchanged: CreateInstance is the only way to build one, and ToString gives
 * back the same text with no parsing or checking.
 */
using System;

namespace Intuit.Spc.Foundations.Portability.Net
{
	/// <summary>
	/// The address of a remote node.
	/// </summary>
	public class SpcfURL
	{
		#region Constructors
		private SpcfURL(String url)
		{
			mUrl = url;
		}
		#endregion

		#region Methods
		public static SpcfURL CreateInstance(String url)
		{
			return new SpcfURL(url);
		}
		#endregion

		#region Methods
		public override String ToString()
		{
			return mUrl;
		}
		#endregion

		#region Private Data Members
		private readonly String mUrl;
		#endregion
	}
}
