/*
 * Exposes a normal-vector collection as Dynamo nodes: create one, append a vector, or build one
 * from a list of Dynamo vectors. Each method forwards to ServiceNormalCollection without any
 * document. Each returns a one-entry dictionary whose key matches its MultiReturn name.
 */
using System.Collections.Generic;
using Autodesk.DesignScript.Runtime;
using ServiceReinforcement;
using BLSystemReinforcement.RevitWrappers;
using Autodesk.DesignScript.Geometry;

namespace CurveUtils
{
    public static class UtilsNormalCollection
    {
        [IsVisibleInDynamoLibraryAttribute(false)]
        static UtilsNormalCollection()
        {
        }

        /// <returns name="NormalCollection"></returns>
        [MultiReturn(new[] { "NormalCollection" })]
        [IsVisibleInDynamoLibraryAttribute(true)]
        public static Dictionary<string, object> Create()
        {
            return new Dictionary<string, object>
            {
                { "NormalCollection", ServiceNormalCollection.Create()}
            };
        }

        /// <param name="NormalCollection"></param>
        /// <param name="Vector"></param>
        /// <returns name="NormalCollection"></returns>
        [MultiReturn(new[] { "NormalCollection" })]
        [IsVisibleInDynamoLibraryAttribute(true)]
        public static Dictionary<string, object> Append(NormalCollection NormalCollection, object Vector)
        {
            // The collection is changed in place and the same reference is returned. Vector is
            // typed object, so the service decides which inputs are accepted.
            ServiceNormalCollection.Append(NormalCollection, Vector);
            return new Dictionary<string, object>
            {
                { "NormalCollection", NormalCollection }
            };
        }

        /// <param name="dsVectors"></param>
        /// <returns name="NormalCollection"></returns>
        [MultiReturn(new[] { "NormalCollection" })]
        [IsVisibleInDynamoLibraryAttribute(true)]
        public static Dictionary<string, object> FromDSVectors(IList<Vector> dsVectors)
        {
            // A new collection is built from the whole list in one call, rather than through
            // repeated Append nodes.
            var NormalCollection = ServiceNormalCollection.FromListOfNormals(dsVectors);
            return new Dictionary<string, object>
            {
                { "NormalCollection", NormalCollection }
            };
        }
    }
}
