using System;

namespace Intuit.Spc.Foundations.Component.Factory
{
	/// <summary>
	/// Raised when the component factory cannot answer.
	/// </summary>
	public class SpcfComponentFactoryException : Exception
	{
		public SpcfComponentFactoryException(String message) : base(message)
		{}

		public SpcfComponentFactoryException(Exception inner) : base(inner.Message, inner)
		{}
	}
}
