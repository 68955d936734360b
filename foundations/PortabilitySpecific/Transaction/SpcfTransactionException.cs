using System;

namespace Intuit.Spc.Foundations.PortabilitySpecific.Transaction
{
	/// <summary>
	/// Raised when the transaction manager finds itself in an illegal state.
	/// </summary>
	public class SpcfTransactionException : Exception
	{
		public SpcfTransactionException(String message) : base(message)
		{}
	}
}
