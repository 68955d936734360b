using Intuit.Spc.Foundations.Portability.Security;

namespace Intuit.Spc.Foundations.Component.Access
{
	/// <summary>
	/// Tells whether the current principal holds a permission.
	/// </summary>
	public interface ISpcfAuthorizationProvider
	{
		void Initialize();

		bool CheckPermission(SpcfPermission permission);
	}
}
