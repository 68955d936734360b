namespace Intuit.Spc.Foundations.Component.Managed
{
	/// <summary>
	/// A component whose life the application context manages.
	/// </summary>
	public interface ISpcfManaged
	{
	}
}
