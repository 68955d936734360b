namespace Intuit.Spc.Foundations.Component
{
	/// <summary>
	/// A component that can be marked as the default one of its type.
	/// </summary>
	public interface ISpcfComponent
	{
		bool IsDefault();
	}
}
