using System;

namespace Intuit.Spc.Foundations.Component.Access
{
	/// <summary>
	/// Raised by an authorization provider.
	/// </summary>
	public class SpcfAccessModuleException : Exception
	{
		public SpcfAccessModuleException(String message) : base(message)
		{}

		public SpcfAccessModuleException(String message, Exception inner) : base(message, inner)
		{}
	}
}
