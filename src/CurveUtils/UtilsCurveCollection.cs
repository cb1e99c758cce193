/*
 * Exposes curve-collection operations as Dynamo nodes. Each call is forwarded to
 * ServiceCurveCollection and the result is packed into a one-entry dictionary. The dictionary key
 * matches the name in each MultiReturn attribute, which Dynamo uses to label the node's output
 * port, so the two must stay in step. Append and FromDSCurves pass Initializer.Document along with
 * their inputs, while Create takes no document.
 */
using System.Collections.Generic;
using Autodesk.DesignScript.Runtime;
using ServiceReinforcement;
using BLSystemReinforcement.RevitWrappers;
using Autodesk.DesignScript.Geometry;
using CaribouReinforcement.System;

namespace CurveUtils
{
    public static class UtilsCurveCollection
    {
        /// <summary>
        /// This static constructor is empty and marked hidden, so it adds no node to the library.
        /// </summary>
        [IsVisibleInDynamoLibraryAttribute(false)]
        static UtilsCurveCollection()
        {
        }

        /// <returns name="CurveCollectionWrapper"></returns>
        [MultiReturn(new[] { "CurveCollectionWrapper" })]
        [IsVisibleInDynamoLibraryAttribute(true)]
        public static Dictionary<string, object> Create()
        {
            return new Dictionary<string, object>
            {
                { "CurveCollectionWrapper", ServiceCurveCollection.Create()}
            };
        }

        /// <param name="curveCollectionWrapper"></param>
        /// <param name="curve"></param>
        /// <returns name="CurveCollectionWrapper"></returns>
        [MultiReturn(new[] { "CurveCollectionWrapper" })]
        [IsVisibleInDynamoLibraryAttribute(true)]
        public static Dictionary<string, object> Append(CurveCollection curveCollectionWrapper, object curve)
        {
            // The wrapper passed in is changed by the service call, and that same object is
            // returned. The input and output ports therefore refer to one instance.
            ServiceCurveCollection.Append(Initializer.Document, curveCollectionWrapper, curve);
            return new Dictionary<string, object>
            {
                { "CurveCollectionWrapper", curveCollectionWrapper }
            };
        }

        /// <param name="dsCurves"></param>
        /// <returns name="CurveCollectionWrapper"></returns>
        [MultiReturn(new[] { "CurveCollectionWrapper" })]
        [IsVisibleInDynamoLibraryAttribute(true)]
        public static Dictionary<string, object> FromDSCurves(IList<Curve> dsCurves)
        {
            // The whole list is handed over in one call, with the active document, instead of
            // being appended curve by curve.
            var CurveCollectionWrapper = ServiceCurveCollection.FromListOfCurves(Initializer.Document, dsCurves);
            return new Dictionary<string, object>
            {
                { "CurveCollectionWrapper", CurveCollectionWrapper }
            };
        }

    }
}
