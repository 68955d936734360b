using Intuit.Spc.Foundations.Portability.Net;
using Intuit.Spc.Foundations.Portability.Collections;

namespace Intuit.Spc.Foundations.ComponentSpecific.Proxy
{
	/// <summary>
	/// Title: SpcfNodeImpl
	/// 
	/// Description: This is class which represents the Node (to make a request 
	/// to the proxy registry)
	/// </summary>
	public class SpcfNodeImpl: Component.Proxy.SpcfNode
	{
		#region Constructors
		/// <summary> Default constructor </summary>
		public SpcfNodeImpl():base()
		{
		}
		#endregion

		#region Accesors & Mutators
		/// <summary>
		/// Accessor method for URL reserved for this node
		/// </summary>
		/// <returns>URL</returns>
		public override SpcfURL URL
		{
			// URL of this node, held as given with no checks.
			get { return mUrl; }
			set { mUrl = value; }
		}
		#endregion

		#region Private Data Members
		private SpcfURL mUrl;
		#endregion
	}
}
