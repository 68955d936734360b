using System;

namespace Intuit.Spc.Foundations.Component.Event
{
	/// <summary>
	/// Raised by the event manager.
	/// </summary>
	public class SpcfAppEventManagerException : Exception
	{
	}
}
