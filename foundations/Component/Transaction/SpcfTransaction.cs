/*
 * Abstract single transaction whose subclasses define how it begins, commits and rolls back.
 */
namespace Intuit.Spc.Foundations.Component.Transaction
{
	/// <summary>
	/// One transaction.
	/// </summary>
	public abstract class SpcfTransaction
	{
		#region Methods
		public abstract void Begin();

		public abstract void Commit();

		public abstract void Rollback();
		#endregion
	}
}
