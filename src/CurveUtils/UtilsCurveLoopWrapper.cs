/*
 * Wraps ServiceCurveLoopWrapper calls as Dynamo nodes for building, editing and reading a curve
 * loop wrapper. Every method returns a dictionary whose single key equals the name in its
 * MultiReturn attribute, which Dynamo uses as the output port label. Append, the three-argument
 * CreateViaThicken, GetCurves and FromDSCurves pass Initializer.Document. Create, the one-argument
 * overload and GetExactLength work on the wrapper alone. Editing calls change the wrapper they
 * receive and hand the same instance back.
 */
using System.Collections.Generic;
using Autodesk.DesignScript.Runtime;
using ServiceReinforcement;
using BLSystemReinforcement.RevitWrappers;
using Autodesk.DesignScript.Geometry;
using CaribouReinforcement.System;

namespace CurveUtils
{
    public static class UtilsCurveLoopWrapper
    {
        /// <summary>
        /// This static constructor is empty and marked hidden, so it adds no node to the library.
        /// </summary>
        [IsVisibleInDynamoLibraryAttribute(false)]
        static UtilsCurveLoopWrapper()
        {
        }

        /// <returns name="CurveLoopWrapper"></returns>
        [MultiReturn(new[] { "CurveLoopWrapper" })]
        [IsVisibleInDynamoLibraryAttribute(true)]
        public static Dictionary<string, object> Create()
        {
            return new Dictionary<string, object>
            {
                { "CurveLoopWrapper", ServiceCurveLoopWrapper.Create()}
            };
        }

        /// <param name="curveLoop"></param>
        /// <param name="curve"></param>
        /// <returns name="CurveLoopWrapper"></returns>
        [MultiReturn(new[] { "CurveLoopWrapper" })]
        [IsVisibleInDynamoLibraryAttribute(true)]
        public static Dictionary<string, object> Append(CurveLoopWrapper curveLoop, object curve)
        {
            // The loop is modified in place and the same reference is returned, so downstream
            // nodes see the appended curve on that object.
            ServiceCurveLoopWrapper.Append(Initializer.Document, curveLoop, curve);
            return new Dictionary<string, object>
            {
                { "CurveLoopWrapper", curveLoop }
            };
        }

        /// <param name="curve"></param>
        /// <param name="thickness"></param>
        /// <param name="normal"></param>
        /// <returns name="CurveLoopWrapper"></returns>
        [MultiReturn(new[] { "CurveLoopWrapper" })]
        [IsVisibleInDynamoLibraryAttribute(true)]
        public static Dictionary<string, object> CreateViaThicken(object curve, double thickness, object normal)
        {
            // curve and normal are typed object, so the service call, not this signature, decides
            // which inputs are accepted. thickness is passed through unchanged.
            var CurveLoopWrapper = ServiceCurveLoopWrapper.CreateViaThicken(Initializer.Document, curve,thickness, normal);
            return new Dictionary<string, object>
            {
                { "CurveLoopWrapper", CurveLoopWrapper }
            };
        }

        /// <summary>
        /// flip the direction of the curve
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <returns name="CurveLoop"></returns>
        [MultiReturn(new[] { "CurveLoop" })]
        [IsVisibleInDynamoLibraryAttribute(true)]
        public static Dictionary<string, object> CreateViaThicken(CurveLoopWrapper curveLoop)
        {
            // This single-parameter overload shares the CreateViaThicken name but calls Flip on
            // the loop in place. It returns the loop under the key CurveLoop, not
            // CurveLoopWrapper.
            ServiceCurveLoopWrapper.Flip(curveLoop);
            return new Dictionary<string, object>
            {
                { "CurveLoop", curveLoop }
            };
        }


        [MultiReturn(new[] { "double" })]
        [IsVisibleInDynamoLibraryAttribute(true)]
        public static Dictionary<string, object> GetExactLength(CurveLoopWrapper curveLoop)
        {
            
            // No document is needed here. The output key is the literal string double, so Dynamo
            // labels the port that way.
            var length = ServiceCurveLoopWrapper.GetExactLength(curveLoop);
            return new Dictionary<string, object>
            {
                { "double",length }
            };
        }


        [MultiReturn(new[] { "dsCurves" })]
        [IsVisibleInDynamoLibraryAttribute(true)]
        public static Dictionary<string, object> GetCurves(CurveLoopWrapper curveLoop)
        {

            // The loop's curves are read using the active document and returned under the key
            // dsCurves.
            var dsCurves = ServiceCurveLoopWrapper.GetCurves(Initializer.Document,curveLoop);
            return new Dictionary<string, object>
            {
                { "dsCurves",dsCurves }
            };
        }


        /// <param name="dsCurves"></param>
        /// <returns name="CurveLoopWrapper"></returns>
        [MultiReturn(new[] { "CurveLoopWrapper" })]
        [IsVisibleInDynamoLibraryAttribute(true)]
        public static Dictionary<string, object> FromDSCurves(IList<Curve> dsCurves)
        {
            var CurveLoopWrapper = ServiceCurveLoopWrapper.FromListOfCurves(Initializer.Document,dsCurves);
            return new Dictionary<string, object>
            {
                { "CurveLoopWrapper", CurveLoopWrapper }
            };
        }
    }
}
