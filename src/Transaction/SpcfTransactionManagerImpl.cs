/*
 * Lets nested code share one real transaction per thread by counting Begin calls instead of
 * starting new transactions. Only the outermost Begin creates and begins a transaction, and only
 * the matching last Commit commits it. After that commit, registered post-commit observers are
 * notified and discarded. Rollback at any depth undoes the whole transaction. The refcount and the
 * current transaction are thread-static, while the observer stack belongs to the manager instance.
 */
using System;

using Intuit.Spc.Foundations.Component.Transaction;
using Intuit.Spc.Foundations.Portability;
using Intuit.Spc.Foundations.Portability.Collections;
using Intuit.Spc.Foundations.PortabilitySpecific.Transaction;
using Intuit.Spc.Foundations.Primary.Logging;

namespace Intuit.Spc.Foundations.ComponentSpecific.Transaction
{
	/// <summary>
	/// A concrete .NET specific transaction manager. 
	/// Supports Normal Transaction methods and also does self management of all ongoing transactions.
    /// 
    /// These default instances of SpcfTransactionManager will be used by session contexts and managed components if they
    /// are not overridden by their xml configuration files.
	/// </summary>
	public class SpcfTransactionManagerImpl : SpcfTransactionManager
	{
		#region Variables
        private static SpcfLogger slogger = SpcfLogManager.GetLogger(typeof(SpcfTransactionManagerImpl));

        /// <summary>
        /// ThreadStatic gives each thread its own transaction and nesting depth. The initializers
        /// run only once, but null and 0 are the per-thread defaults anyway. The transaction is not
        /// cleared after commit or rollback, so this field holds the last one until the next
        /// outermost Begin replaces it.
        /// </summary>
        [ThreadStatic]
        public static SpcfTransaction mSpcfTransaction = null;
        [ThreadStatic] public static int sRefcount = 0;
		#endregion

		#region Constructors
		/// <summary>
		/// Default constructor
		/// <example>
		/// <code>
		/// SpcfTransactionManager transactionManager = new SpcfTransactionManagerImpl()
		/// </code>
		/// </example>
		/// </summary>
        public SpcfTransactionManagerImpl()
		{}
		#endregion

		#region Methods

        /// <summary>
        /// Example: Begin, Begin, Commit, Commit moves the count from 0 to 1 to 2 to 1 to 0, and
        /// only the last Commit reaches the real transaction. A negative count means the calls got
        /// out of balance and is reported as fatal.
        /// </summary>
        public override void Begin()
        {
            if (sRefcount >= 0)
            {
                if (sRefcount == 0)
                {
                    slogger.Debug("Begin:Creating the main Transaction as refcount was 0");
                    mSpcfTransaction = new SpcfTransactionImpl();
                    mSpcfTransaction.Begin();
                    sRefcount = 1;
                    return;
                }
                else
                {
                    sRefcount++;
                    // The check avoids building the message string when debug logging is off.
                    if (slogger.IsDebugEnabled())
                    {
                        slogger.Debug("Begin:Creating the inner Transaction with refcount = " +
                           sRefcount);
                    }
                    return;
                }
            }
            else
            {
                String logString =
                    "Begin failed: Illegal state Exception: Refcount < 0 !";
                slogger.Fatal(logString);
                throw new SpcfTransactionException(logString);
            }
        }

	    public override void Commit()
        {
            if (sRefcount > 0)
            {
                if (sRefcount == 1)
                {
                    //Commit the main transaction here
                    sRefcount = 0;
                    // The count is zeroed before committing. If the commit throws, the thread is
                    // still left with no ambient transaction, and the observers are not notified.
                    mSpcfTransaction.Commit();
                    slogger.Debug("TxScope is Committed and Disposed as refcount == 0");
                    //We are commiting indirectly the main transaction, so 
                    //lets notify all callback observers!
                    slogger.Debug("Commit: Commit was sucessful, now notifying callback observers");
                    CommitWasSuccessful();                    
                    slogger.Debug("Commit: Commit was sucessful, done notifying callback observers");
                    return;
                }
                else
                {
                    //Only decrement the refcount, don't commit the main transaction here
                    sRefcount--;
                    if (slogger.IsDebugEnabled())
                    {
                        slogger.Debug("Commiting the inner TxScope and decreased refcount to " + sRefcount);
                    }
                    return;
                }
            }
            else
            {
                // A Commit with nothing open, as happens after an inner Rollback has already reset
                // the count, is logged and ignored rather than thrown.
                if (sRefcount == 0)
                {
                    String logString =
                        "Commit ignored: No ambient Transaction present as refcount == 0";
                    slogger.Error(logString);
                    return;
                }
                else
                {
                    String logString = "Commit failed: Invalid State Exception: " +
                                       "Transaction with negative refcount ?";
                    slogger.Fatal(logString);
                    throw new SpcfTransactionException(logString);
                }
            }
        }

	    /// <summary>
	    /// Because the count is reset, outer scopes' later Commit calls find a count of 0 and are
	    /// ignored. Observers are left in the stack and are notified after the next successful
	    /// commit.
	    /// </summary>
	    public override void Rollback()
        {
            if (sRefcount > 0)
            {
                //Set refcount to 0 since we are rolling back all ongoing/nested 
                //transctions
                sRefcount = 0;
                mSpcfTransaction.Rollback();
                if (slogger.IsDebugEnabled())
                {
                    slogger.Debug("Transaction is Rolled back and refcount reset to 0");
                }
                return;
            }
            else
            {
                if (sRefcount == 0)
                {
                    //Already in this state, no reason to get panicked, 
                    //lets takes its a no op
                    String logString =
                        "Rollback ignored: No ambient Transaction present as refcount is 0";
                    slogger.Error(logString);
                    return;
                }
                else
                {
                    String logString =
                        "Rollback failed: Invalid State Exception: Refcount is negative ?";
                    slogger.Fatal(logString);
                    throw new SpcfTransactionException(logString);
                }
            }
        }
		#endregion

		#region Accessors And Mutators
	    /// <summary>
	    /// Returns this thread's transaction, which is null before any Begin on the thread.
	    /// </summary>
	    public override SpcfTransaction Transaction
	    {
	        get
	        {
	            return mSpcfTransaction;
	        }
	    }

        /// <summary>
        /// Observers go onto a stack, so they are notified last-in, first-out.
        /// </summary>
        public override void AddObserver(ISpcfTransactionManagerPostCommitObserver observer)
        {
            //Just push the new observer
            mCommitObservers.Push(observer);
        }
		#endregion

        #region Private Methods

        
        /// <summary>
        /// Pops as many observers as were present when notification started. An exception from one
        /// observer is logged at Info, and the rest are still called. The final Clear drops
        /// anything left over, such as observers pushed while notification was running.
        /// </summary>
        public void CommitWasSuccessful()
        {
            int nosobservers = mCommitObservers.Size;
            if (nosobservers > 0)
            {
               for (int i = 0; i < nosobservers; i++)
               {
                   try
                   {    
                       //Pop the next observer
                       ISpcfTransactionManagerPostCommitObserver observer = mCommitObservers.Pop();
                       //notify the callback observer
                       observer.ObserveTransactionManagerPostCommit();
                   }
                   catch (Exception e)
                   {
                       slogger.Info("SpcfExceptionHandling:" + e.ToString());
                   }
               }
               //Clear the observers
               mCommitObservers.Clear();
           }
        }
        #endregion

        #region Private Data Members
        /// <summary>
        /// Shared by every thread that uses this manager instance, unlike the thread-static
        /// refcount and transaction.
        /// </summary>
        private SpcfStack<ISpcfTransactionManagerPostCommitObserver> mCommitObservers = 
            SpcfFactory.Instance.CreateStack<ISpcfTransactionManagerPostCommitObserver>();
		#endregion
	}
}
