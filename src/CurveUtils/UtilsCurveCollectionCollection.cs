/*
 * Exposes Dynamo nodes that create and extend a collection of curve collections, passing all work
 * to ServiceCurveCollectionCollection. Each node wraps its result in a one-entry dictionary keyed
 * "CurveCollectionCollection" so Dynamo shows it as a named output. Create builds a collection
 * either empty or from a list, and Append adds one curve collection to an existing one.
 */
using System;
using System.Collections.Generic;

using Autodesk.DesignScript.Runtime;

using RevitServices.Transactions;

using BLSystemReinforcement.RevitWrappers;

using ServiceReinforcement;

namespace CurveUtils
{
    /// <summary>
    /// UtilsCurveCollectionCollection
    /// </summary>
    public static class UtilsCurveCollectionCollection
    {
        /// <summary>
        /// Hidden from the Dynamo library so this empty constructor never appears as a node.
        /// </summary>
        [IsVisibleInDynamoLibrary(false)]
        static UtilsCurveCollectionCollection()
        {
        }

        /// <summary>
        /// Create CurveCollectionCollection
        /// </summary>
        /// <returns name="CurveCollectionCollection"></returns>
        [MultiReturn(new string[] { "CurveCollectionCollection" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> Create()
        {
            // The key must match the name given in MultiReturn, or Dynamo cannot map the value to
            // the output port.
            return new Dictionary<string, Object>
            {
                { "CurveCollectionCollection", ServiceCurveCollectionCollection.Create() }
            };
        }

        /// <summary>
        /// Create CurveCollectionCollection
        /// </summary>
        /// <param name="CurveCollectionWrappers" default="null">CurveCollectionWrappers</param>
        /// <returns name="CurveCollectionCollection"></returns>
        [MultiReturn(new string[] { "CurveCollectionCollection" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> Create(List<CurveCollection> CurveCollectionWrappers)
        {
            // The list goes to the service unchanged, so the service decides how a null or empty
            // list is handled.
            return new Dictionary<string, Object>
            {
                { "CurveCollectionCollection", ServiceCurveCollectionCollection.Create(CurveCollectionWrappers) }
            };
        }

        /// <summary>
        /// Append a CurveCollection to a CurveCollectionCollection
        /// </summary>
        /// <param name="curveCollectionWrapperCollection" default="null">curveCollectionWrapperCollection</param>
        /// <param name="curveCollectionWrapper" default="null">curveCollectionWrapper</param>
        /// <returns name="CurveCollectionCollection"></returns>
        [MultiReturn(new string[] { "CurveCollectionCollection" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> Append(CurveCollectionCollection curveCollectionWrapperCollection, CurveCollection curveCollectionWrapper)
        {
            // Nothing from this call is kept. The node returns the same instance it received, so
            // the output holds whatever change the service made to it.
            ServiceCurveCollectionCollection.Append(curveCollectionWrapperCollection, curveCollectionWrapper);
            return new Dictionary<string, Object>
            {
                { "CurveCollectionCollection", curveCollectionWrapperCollection }
            };
        }
    }
}
