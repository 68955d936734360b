using System;

using Intuit.Spc.Foundations.Portability.Collections;

namespace Intuit.Spc.Foundations.Portability.Security
{
	/// <summary>
	/// The user that permissions are checked for, holding the user's roles.
	/// </summary>
	public class SpcfPrincipal
	{
		#region Variables
		/// <summary>
		/// One current principal per thread, null until set.
		/// </summary>
		[ThreadStatic]
		private static SpcfPrincipal mCurrent;
		#endregion

		#region Constructors
		public SpcfPrincipal(SpcfList<SpcfRole> roles)
		{
			mRoles = roles;
		}
		#endregion

		#region Accessors And Mutators
		public static SpcfPrincipal Current
		{
			get { return mCurrent; }
			set { mCurrent = value; }
		}

		public SpcfList<SpcfRole> Roles
		{
			get { return mRoles; }
		}
		#endregion

		#region Private Data Members
		private readonly SpcfList<SpcfRole> mRoles;
		#endregion
	}
}
