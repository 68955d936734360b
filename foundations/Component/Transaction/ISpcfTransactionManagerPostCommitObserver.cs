namespace Intuit.Spc.Foundations.Component.Transaction
{
	/// <summary>
	/// Told after a transaction manager's commit.
	/// </summary>
	public interface ISpcfTransactionManagerPostCommitObserver
	{
		void ObserveTransactionManagerPostCommit();
	}
}
