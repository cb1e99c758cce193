using System;
using System.Collections.Generic;

using Autodesk.DesignScript.Runtime;

using RevitServices.Transactions;

using BLSystemReinforcement.RevitWrappers;

using DSCurve = Autodesk.DesignScript.Geometry.Curve;

using CaribouReinforcement.System;

using ServiceReinforcement;

namespace Fabrics.FabricSheet
{
    /// <summary>
    /// Revit Reinforcement Fabric Sheet
    /// </summary>
    public static class Methods
    {
        /// <summary>
        /// The static constructor is hidden from the library, just as in the other node classes.
        /// </summary>
        [IsVisibleInDynamoLibrary(false)]
        static Methods()
        {
        }

        /// <summary>
        /// Create a fabric sheet.
        /// </summary>
        /// <param name="HostElement" default="null">Host Element (Slab or Wall)</param>
        /// <param name="FabricSheetType" default="null">Fabric Sheet Type</param>
        /// <returns name="FabricSheet">Fabric Sheet</returns>
        [MultiReturn(new string[] { "FabricSheet" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> Create(object HostElement, object FabricSheetType)
        {
            // The host is documented as a slab or a wall. Checking that it is valid is left to
            // ServiceFabricSheet.Create.
            var result = ServiceFabricSheet.Create(Initializer.Document, HostElement, FabricSheetType);
            return new Dictionary<string, Object>
            {
                { "FabricSheet", result }
            };
        }

        /// <summary>
        /// Create Fabric Sheet as a pseudo-Reinforcement Rebar
        /// </summary>
        /// <param name="HostElement" default="null">Host Element (Slab or Wall)</param>
        /// <param name="FabricSheetType" default="null">Fabric Sheet Type</param>
        /// <param name="curveLoopWrapper" default="null">CurveLoopWrapper</param>
        /// <returns name="FabricSheet">Fabric Sheet</returns>
        [MultiReturn(new string[] { "FabricSheet" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> Create(object HostElement, object FabricSheetType, CurveLoopWrapper curveLoopWrapper)
        {
            // This overload adds a bend profile loop, and the service creates the sheet from it as
            // bent fabric.
            var result = ServiceFabricSheet.Create(Initializer.Document, HostElement, FabricSheetType, curveLoopWrapper);
            return new Dictionary<string, Object>
            {
                { "FabricSheet", result }
            };            
        }

        /// <summary>
        /// Gets the bend profile for a FabricSheet as a CurveLoopWrapper
        /// </summary>
        /// <param name="FabricSheet">Fabric Sheet</param>
        /// <returns></returns>
        [MultiReturn(new string[] { "CurveLoopWrapper" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> GetBendProfile(object FabricSheet)
        {
            // The profile is returned without fillets. Use GetBendProfileWithFillets when the
            // rounded bend arcs are needed.
            var result = ServiceFabricSheet.GetBendProfile(Initializer.Document, FabricSheet);
            return new Dictionary<string, Object>
            {
                { "CurveLoopWrapper", result }
            };
        }

        /// <summary>
        /// Gets the bend profile with fillets for a FabricSheet as a CurveLoopWrapper
        /// </summary>
        /// <param name="FabricSheet">Fabric Sheet</param>
        /// <returns></returns>
        [MultiReturn(new string[] { "CurveLoopWrapper" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> GetBendProfileWithFillets(object FabricSheet)
        {
            // This differs from GetBendProfile only in the service method, which includes the
            // fillet arcs.
            var result = ServiceFabricSheet.GetBendProfileWithFillets(Initializer.Document, FabricSheet);
            return new Dictionary<string, Object>
            {
                { "CurveLoopWrapper", result }
            };
        }

        /// <summary>
        /// Gets the curves that represent the centerlines of the wires in the provided FabricSheet.
        /// </summary>
        /// <param name="FabricSheet">Fabric Sheet</param>
        /// <returns name="DsCurves">List of wire centerlines</returns>
        [MultiReturn(new string[] { "DsCurves" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> GetWireCenterlines(object FabricSheet)
        {
            // The curves are already converted to DesignScript curves by the service, so Dynamo
            // can display them directly.
            IList<DSCurve> result = ServiceFabricSheet.GetWireCenterlines(Initializer.Document, FabricSheet);
            return new Dictionary<string, Object>
            {
                { "DsCurves", result }
            };
        }

        /// <summary>
        /// Gets the curves that represent the centerlines of the wires in the provided FabricSheet.
        /// </summary>
        /// <param name="FabricSheet">Fabric Sheet</param>
        /// <param name="WireDistributionDirection">Wire Distribution Direction: 0 Major, 1 Minor</param>
        /// <returns name="DsCurves">List of wire centerlines</returns>
        [MultiReturn(new string[] { "DsCurves" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> GetWireCenterlines(object FabricSheet, object WireDistributionDirection)
        {
            // Per the parameter doc, 0 selects the major direction and 1 the minor. The value is
            // passed untyped, and the service interprets it.
            IList<DSCurve> result = ServiceFabricSheet.GetWireCenterlines(Initializer.Document, FabricSheet, WireDistributionDirection);
            return new Dictionary<string, Object>
            {
                { "DsCurves", result }
            };
        }

        /// <summary>
        /// Sets the BendProfile of a FabricSheet.
        /// </summary>
        /// <param name="FabricSheet">Fabric Sheet</param>
        /// <param name="CurveLoopWrapper">A CurveLoopWrapper</param>
        /// <returns name="FabricSheet">Fabric Sheet</returns>
        [MultiReturn(new string[] { "FabricSheet" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> SetBendProfile(object FabricSheet, CurveLoopWrapper CurveLoopWrapper)
        {
            // This changes the sheet in place and returns the same input object so that nodes can
            // be chained.
            ServiceFabricSheet.SetBendProfile(Initializer.Document, FabricSheet, CurveLoopWrapper);
            return new Dictionary<string, Object>
            {
                { "FabricSheet", FabricSheet }
            };
        }
    }

    /// <summary>
    /// Revit Reinforcement Fabric Sheet
    /// </summary>
    public static class Properties
    {
        /// <summary>
        /// BentFabricLongitudinalCutLength
        /// </summary>
        /// <param name="FabricSheet">Fabric Sheet</param>
        /// <returns name="double mm"></returns>
        [MultiReturn(new string[] { "double mm" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> BentFabricLongitudinalCutLength(object FabricSheet)
        {
            // The output port says "mm", so the service is expected to convert from internal
            // units.
            var result = ServiceFabricSheet.BentFabricLongitudinalCutLength(Initializer.Document, FabricSheet);
            return new Dictionary<string, Object>
            {
                { "double mm", result }
            };
        }

        /// <summary>
        /// BentFabricLongitudinalCutLength
        /// </summary>
        /// <param name="FabricSheet">Fabric Sheet</param>
        /// <param name="lengthmm" default="0">Length in mm</param>
        /// <returns name="FabricSheet">Fabric Sheet</returns>
        [MultiReturn(new string[] { "FabricSheet" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> BentFabricLongitudinalCutLength(object FabricSheet, double lengthmm)
        {
            // The length is supplied in millimetres. The service converts it before writing, and
            // the original sheet object is returned.
            ServiceFabricSheet.BentFabricLongitudinalCutLength(Initializer.Document, FabricSheet, lengthmm);
            return new Dictionary<string, Object>
            {
                { "FabricSheet", FabricSheet }
            };
        }

        /// <summary>
        /// CoverOffset
        /// </summary>
        /// <param name="FabricSheet">Fabric Sheet</param>
        /// <returns name="double mm"></returns>
        [MultiReturn(new string[] { "double mm" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> CoverOffset(object FabricSheet)
        {
            // The cover offset is read in millimetres, per the output port name.
            var result = ServiceFabricSheet.CoverOffset(Initializer.Document, FabricSheet);
            return new Dictionary<string, Object>
            {
                { "double mm", result }
            };
        }

        /// <summary>
        /// CoverOffset
        /// </summary>
        /// <param name="FabricSheet">Fabric Sheet</param>
        /// <param name="lengthmm" default="0">Length in mm</param>
        /// <returns name="FabricSheet">Fabric Sheet</returns>
        [MultiReturn(new string[] { "FabricSheet" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> CoverOffset(object FabricSheet, double lengthmm)
        {
            // The setter takes millimetres, defaulting to 0 in the node, and returns the same
            // sheet for chaining.
            ServiceFabricSheet.CoverOffset(Initializer.Document, FabricSheet, lengthmm);
            return new Dictionary<string, Object>
            {
                { "FabricSheet", FabricSheet }
            };
        }        
    }
}
