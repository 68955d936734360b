using System;

namespace Intuit.Spc.Foundations.Component.Proxy
{
	/// <summary>
	/// Raised when a call to a remote node fails.
	/// </summary>
	public class SpcfRemoteProxyException : Exception
	{
		public SpcfRemoteProxyException(String message) : base(message)
		{}

		public SpcfRemoteProxyException(String message, Exception inner) : base(message, inner)
		{}
	}
}
