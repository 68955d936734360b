using System;

namespace Intuit.Spc.Foundations.Component.Context
{
	/// <summary>
	/// Raised when the application context cannot be built.
	/// </summary>
	public class SpcfAppContextException : Exception
	{
		public SpcfAppContextException(Exception inner) : base(inner.Message, inner)
		{}
	}
}
