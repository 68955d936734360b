using Intuit.Spc.Foundations.Portability.Net;

namespace Intuit.Spc.Foundations.Component.Proxy
{
	/// <summary>
	/// Base of the nodes.
	/// </summary>
	public abstract class SpcfNode : ISpcfNode
	{
		#region Accessors And Mutators
		public abstract SpcfURL URL { get; set; }
		#endregion
	}
}
