using System;

namespace Intuit.Spc.Foundations.Component.Proxy.Client
{
	/// <summary>
	/// Sends an HTTP operation to a node; the XML configuration sets Operation and Node.
	/// </summary>
	public abstract class SpcfRestClient
	{
		#region Accessors And Mutators
		public String Operation
		{
			get { return mOperation; }
			set { mOperation = value; }
		}

		public ISpcfNode Node
		{
			get { return mNode; }
			set { mNode = value; }
		}
		#endregion

		#region Methods
		public abstract Object Invoke(Object[] parameters);

		public abstract String Send(String xml);
		#endregion

		#region Private Data Members
		private String mOperation;
		private ISpcfNode mNode;
		#endregion
	}
}
