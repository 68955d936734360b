/*
 * Tests drive the transaction manager through nested Begin, Commit and Rollback calls, using a
 * volatile resource that records "commit" or "rollback" into mSeen. Two post-commit observers,
 * added as "first" then "second" by the constructor, record their names into the same list. The
 * tests expect only the outermost Commit to commit, with observers told afterwards in reverse
 * order of adding, while a Rollback at any depth ends the whole transaction.
 */
using System;
using System.Collections.Generic;
using System.Transactions;

using Intuit.Spc.Foundations.Component.Transaction;
using Intuit.Spc.Foundations.ComponentSpecific.Transaction;
using Xunit;

namespace Tests
{
	public class TransactionTests
	{
		/// <summary>
		/// Always votes prepared, so the outcome depends only on the manager.
		/// </summary>
		private class Resource : IEnlistmentNotification
		{
			public Resource(List<String> seen)
			{
				mSeen = seen;
			}

			public void Prepare(PreparingEnlistment enlistment)
			{
				enlistment.Prepared();
			}

			public void Commit(Enlistment enlistment)
			{
				mSeen.Add("commit");
				enlistment.Done();
			}

			public void Rollback(Enlistment enlistment)
			{
				mSeen.Add("rollback");
				enlistment.Done();
			}

			public void InDoubt(Enlistment enlistment)
			{
				enlistment.Done();
			}

			private readonly List<String> mSeen;
		}

		private class Observer : ISpcfTransactionManagerPostCommitObserver
		{
			public Observer(String name, List<String> seen)
			{
				mName = name;
				mSeen = seen;
			}

			public void ObserveTransactionManagerPostCommit()
			{
				mSeen.Add(mName);
			}

			private readonly String mName;
			private readonly List<String> mSeen;
		}

		private readonly List<String> mSeen = new List<String>();
		private readonly SpcfTransactionManager mManager = new SpcfTransactionManagerImpl();

		public TransactionTests()
		{
			mManager.AddObserver(new Observer("first", mSeen));
			mManager.AddObserver(new Observer("second", mSeen));
		}

		[Fact]
		public void NestedCommitCommitsOnceThenTellsObserversLastAddedFirst()
		{
			mManager.Begin();
			mManager.Begin();
			Transaction.Current.EnlistVolatile(new Resource(mSeen), EnlistmentOptions.None);
			// The inner Commit only closes a nesting level: nothing commits and no observer runs
			// yet.
			mManager.Commit();
			Assert.Empty(mSeen);
			mManager.Commit();
			// The resource commits first, then the observers run, last added first.
			Assert.Equal(new[] { "commit", "second", "first" }, mSeen);
			Assert.Null(Transaction.Current);
		}

		[Fact]
		public void NestedRollbackRollsBackAllAndLaterCommitsAreIgnored()
		{
			mManager.Begin();
			mManager.Begin();
			Transaction.Current.EnlistVolatile(new Resource(mSeen), EnlistmentOptions.None);
			// An inner Rollback rolls back everything; the later Commit and Rollback calls change
			// nothing, and no observer runs.
			mManager.Rollback();
			mManager.Commit();
			mManager.Commit();
			mManager.Rollback();
			Assert.Equal(new[] { "rollback" }, mSeen);
			Assert.Null(Transaction.Current);
		}

		[Fact]
		public void FailedOuterCommitLetsTheNextBeginStartAfresh()
		{
			mManager.Begin();
			// Aborting the ambient transaction directly makes the outer Commit throw; the next
			// Begin must still open a new transaction, and only that transaction's commit notifies
			// the observers.
			Transaction.Current.Rollback();
			Assert.Throws<TransactionAbortedException>(() => mManager.Commit());
			mManager.Begin();
			Assert.NotNull(Transaction.Current);
			mManager.Commit();
			Assert.Equal(new[] { "second", "first" }, mSeen);
		}
	}
}
