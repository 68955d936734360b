using System;

namespace Intuit.Spc.Foundations.Portability.Security
{
	/// <summary>
	/// A role that a principal holds.
	/// </summary>
	public class SpcfRole
	{
		#region Constructors
		public SpcfRole(String name)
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
