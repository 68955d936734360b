using Intuit.Spc.Foundations.Portability.Net;

namespace Intuit.Spc.Foundations.Component.Proxy
{
	/// <summary>
	/// A remote node that requests are sent to.
	/// </summary>
	public interface ISpcfNode
	{
		SpcfURL URL { get; set; }
	}
}
