/*
 * Exposes creation and growth of a collection of curve loop wrappers as Dynamo nodes. Each method
 * delegates to ServiceCurveLoopWrapperCollection and returns a one-entry dictionary keyed by its
 * MultiReturn name. Unlike the other curve utilities, it never reads Initializer.Document, because
 * none of its service calls take one.
 */
using System.Collections.Generic;
using Autodesk.DesignScript.Runtime;
using ServiceReinforcement;
using BLSystemReinforcement.RevitWrappers;

namespace CurveUtils
{
    public static class UtilsCurveLoopWrapperCollection
    {
        [IsVisibleInDynamoLibrary(false)]
        static UtilsCurveLoopWrapperCollection()
        {
        }

        /// <returns name="CurveLoopWrapperCollection"></returns>
        [MultiReturn(new[] { "CurveLoopWrapperCollection" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> Create()
        {
            // This overload takes no input. The overload below builds the collection from an
            // existing list of loops and returns it under the same key.
            return new Dictionary<string, object>
            {
                { "CurveLoopWrapperCollection", ServiceCurveLoopWrapperCollection.Create()}
            };
        }

        /// <param name="CurveLoops"></param>
        /// <returns name="CurveLoopWrapperCollection"></returns>
        [MultiReturn(new[] { "CurveLoopWrapperCollection" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> Create(List<CurveLoopWrapper> CurveLoops)
        {
            // The caller's list is handed to the service as is, and the result is returned under
            // the shared key.
            return new Dictionary<string, object>
            {
                { "CurveLoopWrapperCollection", ServiceCurveLoopWrapperCollection.Create(CurveLoops) }
            };
        }


        /// <param name="curveLoopWrapperCollection"></param>
        /// <param name="curveLoopWrapper"></param>
        /// <returns name="CurveLoopWrapperCollection"></returns>
        [MultiReturn(new[] { "CurveLoopWrapperCollection" })]
        [IsVisibleInDynamoLibraryAttribute(true)]
        public static Dictionary<string, object> Append(CurveLoopWrapperCollection curveLoopWrapperCollection, CurveLoopWrapper curveLoopWrapper)
        {
            // The collection is appended to in place and the same object is returned, so chained
            // Append nodes keep adding to one collection.
            ServiceCurveLoopWrapperCollection.Append(curveLoopWrapperCollection, curveLoopWrapper);
            return new Dictionary<string, object>
            {
                { "CurveLoopWrapperCollection", curveLoopWrapperCollection }
            };
        }
    }
}
