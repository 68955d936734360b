namespace Intuit.Spc.Foundations.Component.Event
{
	/// <summary>
	/// Delivers the application's events.
	/// </summary>
	public interface ISpcfAppEventManager
	{
	}
}
