// Stand-in for Dynamo for Revit's RevitServices.dll: the current document that the host sets,
// and the transaction that nodes share while they change the model.
using Autodesk.Revit.DB;

namespace RevitServices.Persistence
{
    public class DocumentManager
    {
        public static DocumentManager Instance { get; } = new DocumentManager();

        public Document CurrentDBDocument { get; set; }
    }
}

namespace RevitServices.Transactions
{
    public class TransactionManager
    {
        Transaction transaction;

        public static TransactionManager Instance { get; } = new TransactionManager();

        /// <summary>Opens a transaction on the document unless one is open there already.</summary>
        public void EnsureInTransaction(Document document)
        {
            if (transaction != null || document.IsModifiable)
                return;
            transaction = new Transaction(document, "Dynamo");
            transaction.Start();
        }

        /// <summary>Commits the transaction that EnsureInTransaction opened.</summary>
        public void TransactionTaskDone()
        {
            transaction?.Commit();
            transaction = null;
        }
    }
}
