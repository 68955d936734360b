using System;

namespace Intuit.Spc.Foundations.Portability.Security
{
	/// <summary>
	/// A protected resource, named as in the authorization data.
	/// </summary>
	public class SpcfPermission
	{
		#region Constructors
		public SpcfPermission(String name)
		{
			mName = name;
		}
		#endregion

		#region Accessors And Mutators
		public String Name
		{
			get { return mName; }
		}
		#endregion

		#region Private Data Members
		private readonly String mName;
		#endregion
	}
}
