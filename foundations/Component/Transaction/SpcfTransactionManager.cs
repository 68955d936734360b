namespace Intuit.Spc.Foundations.Component.Transaction
{
	/// <summary>
	/// Begins, commits and rolls back transactions, and tells observers of each commit.
	/// </summary>
	public abstract class SpcfTransactionManager
	{
		#region Methods
		public abstract void Begin();

		public abstract void Commit();

		public abstract void Rollback();

		public abstract void AddObserver(ISpcfTransactionManagerPostCommitObserver observer);
		#endregion

		#region Accessors And Mutators
		public abstract SpcfTransaction Transaction { get; }
		#endregion
	}
}
