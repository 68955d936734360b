namespace Intuit.Spc.Foundations.Component.Event
{
	/// <summary>
	/// Base of the event managers, and holder of the process-wide one.
	/// </summary>
	public abstract class SpcfAppEventManager : ISpcfAppEventManager
	{
		#region Variables
		private static ISpcfAppEventManager mInstance;
		#endregion

		#region Accessors And Mutators
		public static ISpcfAppEventManager Instance
		{
			get { return mInstance; }
			set { mInstance = value; }
		}
		#endregion
	}
}
