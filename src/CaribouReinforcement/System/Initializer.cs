/*
 * Exposes the active Revit document to the other nodes and as a Dynamo node of its own. Document
 * is read from DocumentManager on every access, so callers always get the current database
 * document and never a cached one.
 */
using System.Collections.Generic;
using Autodesk.DesignScript.Runtime;
using Autodesk.Revit.DB;
using RevitServices.Persistence;
using Transaction = Autodesk.Revit.DB.Transaction;

namespace CaribouReinforcement.System
{
    [IsVisibleInDynamoLibrary(false)]
    public static class Initializer
    {
        public static Document Document => DocumentManager.Instance.CurrentDBDocument;

        [IsVisibleInDynamoLibrary(false)]
        static Initializer()
        {
        }

        [MultiReturn(new[] { "Document" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> DBDocument(object element)
        {
            return new Dictionary<string, object>
            {
                { "Document", Document }
            };
        }
    }
}
