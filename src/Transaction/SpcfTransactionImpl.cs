/*
 * Maps the SpcfTransaction lifecycle onto a TransactionScope from System.Transactions, held in one
 * field. Begin must run first, or Commit and Rollback dereference a null scope.
 */
using System.Transactions;
using Intuit.Spc.Foundations.Component.Transaction;

namespace Intuit.Spc.Foundations.ComponentSpecific.Transaction
{
    class SpcfTransactionImpl 
            : SpcfTransaction
    {
        private TransactionScope mTxScope;

        public SpcfTransactionImpl()
            : base()
        {
            
        }

        public override void Begin()
        {
            mTxScope = new TransactionScope();
        }

        public override void Commit()
        {
            mTxScope.Complete();
            mTxScope.Dispose();
        }

        public override void Rollback()
        {
            // Disposing without Complete makes the scope roll the transaction back.
            mTxScope.Dispose();
        }
    }
}
