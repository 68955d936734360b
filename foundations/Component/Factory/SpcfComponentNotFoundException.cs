using System;

namespace Intuit.Spc.Foundations.Component.Factory
{
	/// <summary>
	/// Raised when no component has the name asked for.
	/// </summary>
	public class SpcfComponentNotFoundException : SpcfComponentFactoryException
	{
		public SpcfComponentNotFoundException(Exception inner) : base(inner)
		{}
	}
}
