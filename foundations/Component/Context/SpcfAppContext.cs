using Intuit.Spc.Foundations.Component.Managed;
using Intuit.Spc.Foundations.Portability.Collections;

namespace Intuit.Spc.Foundations.Component.Context
{
	/// <summary>
	/// The application's context, which knows its managed components.
	/// </summary>
	public abstract class SpcfAppContext
	{
		#region Methods
		/// <summary>
		/// Asks the component factory on first use and keeps the list.
		/// </summary>
		public SpcfList<ISpcfManaged> GetManagedComponents()
		{
			if (mManagedComponents == null)
			{
				mManagedComponents = DoGetManagedComponentsFromComponentFactory();
			}
			return mManagedComponents;
		}

		protected abstract SpcfList<ISpcfManaged> DoGetManagedComponentsFromComponentFactory();
		#endregion

		#region Private Data Members
		private SpcfList<ISpcfManaged> mManagedComponents;
		#endregion
	}
}
