using System;

namespace Intuit.Spc.Foundations.Component.Factory
{
	/// <summary>
	/// Raised when a component is not of the type asked for.
	/// </summary>
	public class SpcfComponentTypeMismatchException : SpcfComponentFactoryException
	{
		public SpcfComponentTypeMismatchException(Exception inner) : base(inner)
		{}
	}
}
