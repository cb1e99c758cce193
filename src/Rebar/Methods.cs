using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ServiceReinforcement;
using BLSystemReinforcement;
using Autodesk.DesignScript.Geometry;
using Autodesk.DesignScript.Runtime;
using BLSystemReinforcement.RevitWrappers;
using CaribouReinforcement.System;

namespace Rebar
{
    /// <summary>
    /// Nodes that create bars from curves, shapes or curve loops; read bend data and centerlines;
    /// and set per-view presentation, visibility, solidity and unobscured display. Each one goes
    /// through ServiceRebar with Initializer.Document.
    /// </summary>
    public static class Methods
    {
        /// <summary>
        /// The attribute keeps this empty static constructor out of the Dynamo library.
        /// </summary>
        [IsVisibleInDynamoLibrary(false)]
        static Methods()
        {
        }

        /// <summary>
        /// Checks whether pattern has been modified and should also be reapplied to the specified view
        /// </summary>
        /// <param name="Rebar"></param>
        /// <param name="View"></param>
        /// <returns name="bool"></returns>
        /// <search>
        /// Rebar.CanApplyPresentationMode
        /// </search>
        [MultiReturn(new[] { "Bool" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> CanApplyPresentationMode(
            object Rebar,
            object View)
        {
            // The result from the service is output under the "Bool" key. The XML returns tag
            // names "bool", but only the MultiReturn name determines the port.
            var canApply = ServiceRebar.CanApplyPresentationMode(Initializer.Document, Rebar, View);

            return new Dictionary<string, object>
            {
                { "Bool", canApply }
            };
        }

        /// <summary>
        /// ClearPresentationMode undoes the previous action of ApplyPresentationMode, exactly as if the containing view had been activated for the first time. If other bars have been hidden in current view, bar-specific overrides still take effect.
        /// </summary>
        /// <param name="Rebar"></param>
        /// <param name="View"></param>
        /// <returns name="Rebar"></returns>
        /// <search>
        /// Rebar.ClearPresentationMode
        /// </search>
        [MultiReturn(new[] { "Rebar" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> ClearPresentationMode(
            object Rebar,
            object View)
        {
            // Returns the input bar unchanged so further nodes can chain.
            ServiceRebar.ClearPresentationMode(Initializer.Document, Rebar, View);

            return new Dictionary<string, object>
            {
                { "Rebar", Rebar }
            };
        }

        /// <summary>
        /// Creates a freeform rebar from a curve loop.
        /// </summary>
        /// <param name="RebarBarType"></param>
        /// <param name="HostElement"></param>
        /// <param name="CurveLoopWrapper"></param>
        /// <returns name="Rebar"></returns>
        /// <search>
        /// Rebar.CreateFreeForm
        /// </search>
        [MultiReturn(new[] { "Rebar" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> CreateFreeForm(
            object RebarBarType,
            object HostElement,
            IList<CurveLoopWrapper> CurveLoopWrapper)
        {
            // Takes a list of curve loops, unlike the single loop used by
            // CreateFromCurvesAndShape.
            var Rebar = ServiceRebar.CreateFreeForm(
                Initializer.Document,
                RebarBarType,
                HostElement,
                CurveLoopWrapper);

            return new Dictionary<string, object>
            {
                { "Rebar", Rebar }
            };
        }


        /// <summary>
        /// Creates a rebar knowing a rebar style and a list of curves.
        /// </summary>
        /// <param name="rebarStyle"></param>
        /// <param name="rebarBarType"></param>
        /// <param name="startRebarHookType"></param>
        /// <param name="endRebarHookType"></param>
        /// <param name="host"></param>
        /// <param name="norm"></param>
        /// <param name="curves"></param>
        /// <param name="startHookOrient"></param>
        /// <param name="endHookOrient"></param>
        /// <returns name="Rebar"></returns>
        /// <search>
        /// Rebar.CreateFromCurves
        /// </search>
        [MultiReturn(new[] { "Rebar" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> CreateFromCurves(
            object rebarStyle,
            object rebarBarType,
            object startRebarHookType,
            object endRebarHookType,
            object host,
            object norm,
            IList<object> curves,
            object startHookOrient,
            object endHookOrient)
        {
            // The curves arrive as untyped objects. Checking their type and whether the list is
            // empty is left to the service.
            var graphRebar =  ServiceRebar.CreateFromCurves(
                Initializer.Document,
                rebarStyle,
                rebarBarType,
                startRebarHookType,
                endRebarHookType,
                host,
                norm,
                curves,
                startHookOrient,
                endHookOrient);

            return new Dictionary<string, object>
            {
                { "Rebar", graphRebar }
            };
        }

        /// <summary>
        /// Create a rebar from curves and a shape with the same number of curves
        /// </summary>
        /// <param name="rebarShape"></param>
        /// <param name="rebarBarType"></param>
        /// <param name="startRebarHookType"></param>
        /// <param name="endRebarHookType"></param>
        /// <param name="host"></param>
        /// <param name="norm"></param>
        /// <param name="curveLoopWrapper"></param>
        /// <param name="startHookOrient"></param>
        /// <param name="endHookOrient"></param>
        /// <returns name="Rebar"></returns>
        /// <search>
        /// Rebar.CreateFromCurvesAndShape
        /// </search>
        [MultiReturn(new[] { "Rebar" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> CreateFromCurvesAndShape(
            object rebarShape,
            object rebarBarType,
            object startRebarHookType,
            object endRebarHookType,
            object host,
            object norm,
            CurveLoopWrapper curveLoopWrapper,
            object startHookOrient,
            object endHookOrient)
        {
            // Per the summary, the shape and the curve loop must have the same number of curves.
            var rebarShapeDriven =  ServiceRebar.CreateFromCurvesAndShape(
                Initializer.Document,
                rebarShape,
                rebarBarType,
                startRebarHookType,
                endRebarHookType,
                host,
                norm,
                curveLoopWrapper,
                startHookOrient,
                endHookOrient);

            return new Dictionary<string, object>
            {
                { "Rebar", rebarShapeDriven }
            };
        }

        /// <summary>
        /// Create a rebar from a rebar shape and a position for each of the defining points
        /// </summary>
        /// <param name="rebarShape"></param>
        /// <param name="rebarBarType"></param>
        /// <param name="host"></param>
        /// <param name="norm"></param>
        /// <param name="xVector"></param>
        /// <param name="yVector"></param>
        /// <returns name="Rebar"></returns>
        /// <search>
        /// Rebar.CreateFromRebarShape
        /// </search>
        [MultiReturn(new[] { "Rebar" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> CreateFromRebarShape(
            object rebarShape,
            object rebarBarType,
            object host,
            object norm,
            object xVector,
            object yVector
            )
        {
            // The host, the normal and the two vectors place the shape. They are passed in the
            // order host, norm, x, y.
            var graphRebar =  ServiceRebar.CreateFromRebarShape(
                Initializer.Document,
                rebarShape,
                rebarBarType,
                host,
                norm,
                xVector,
                yVector
                );

            return new Dictionary<string, object>
            {
                { "Rebar", graphRebar }
            };
        }

        /// <summary>
        /// Get Bend data
        /// </summary>
        /// <param name="Rebar"></param>
        /// <returns name="RebarBendData"></returns>
        /// <search>
        /// Rebar.GetBendData
        /// </search>
        [MultiReturn(new[] { "RebarBendData" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> GetBendData(
            object Rebar)
        {
            // The bend data object is passed out unconverted.
            var bendData =  ServiceRebar.GetBendData(Initializer.Document, Rebar);

            return new Dictionary<string, object>
            {
                { "RebarBendData", bendData }
            };
        }

        /// <summary>
        /// Get the centerline curves of a rebar
        /// </summary>
        /// <param name="Rebar"></param>
        /// <param name="adjustForSelftIntersection"></param>
        /// <param name="surpressHooks"></param>
        /// <param name="surpressBendRadius"></param>
        /// <param name="MultiplanarOption"></param>
        /// <param name="barIndex"></param>
        /// <returns name="Curves"></returns>
        /// <search>
        /// Rebar.CenterlineCurves
        /// </search>
        [MultiReturn(new[] { "Curves" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> CenterlineCurves(
            object Rebar,
            bool adjustForSelftIntersection,
            bool surpressHooks,
            bool surpressBendRadius,
            object MultiplanarOption,
            int barIndex)
        {
            // barIndex selects which bar of a set to read. The three suppression and adjustment
            // flags and the multiplanar option are passed in the order the service expects.
            var curves =  ServiceRebar.CenterlineCurves(
                Initializer.Document,
                Rebar,
                adjustForSelftIntersection,
                surpressHooks,
                surpressBendRadius,
                MultiplanarOption,
                barIndex
                );

            return new Dictionary<string, object>
            {
                { "Curves", curves }
            };
        }

        /// <summary>
        /// Modifies the visibility parameter of a given bar in a view
        /// </summary>
        /// <param name="Rebar"></param>
        /// <param name="View"></param>
        /// <param name="BarIndex"></param>
        /// <param name="hide"></param>
        /// <returns name="Rebar"></returns>
        /// <search>
        /// Rebar.SetBarHiddenStatus
        /// </search>
        [MultiReturn(new[] { "Rebar" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> SetBarHiddenStatus(
            object Rebar,
            object View,
            int BarIndex,
            bool hide)
        {
            // The service takes the bar index before the view, the reverse of this node's input
            // order. Swapping the arguments here would mismatch the types.
            ServiceRebar.SetBarHiddenStatus(Initializer.Document, Rebar, BarIndex, View, hide);

            return new Dictionary<string, object>
            {
                { "Rebar", Rebar }
            };
        }

        /// <summary>
        /// Sets the presentation mode of the bars of a rebar in a view
        /// </summary>
        /// <param name="Rebar"></param>
        /// <param name="View"></param>
        /// <param name="RebarPresentationMode"></param>
        /// <returns name="Rebar"></returns>
        /// <search>
        /// Rebar.SetPresentationMode
        /// </search>
        [MultiReturn(new[] { "Rebar" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> SetPresentationMode(
            object Rebar,
            object View,
            object RebarPresentationMode)
        {
            // The presentation mode object is passed through without conversion.
            ServiceRebar.SetPresentationMode(Initializer.Document, Rebar, View, RebarPresentationMode);

            return new Dictionary<string, object>
            {
                { "Rebar", Rebar }
            };
        }

        /// <summary>
        /// Sets the solidity of the rebar for a given view.
        /// </summary>
        /// <param name="Rebar"></param>
        /// <param name="View3d"></param>
        /// <param name="solid"></param>
        /// <returns name="Rebar"></returns>
        /// <search>
        /// Rebar.SetSolidInView
        /// </search>
        [MultiReturn(new[] { "Rebar" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> SetSolidInView(
            object Rebar,
            object View3d,
            bool solid)
        {
            // Sets solid display of the bar in the 3D view that is passed in.
            ServiceRebar.SetSolidInView(Initializer.Document, Rebar, View3d, solid);

            return new Dictionary<string, object>
            {
                { "Rebar", Rebar }
            };
        }

        /// <summary>
        /// Sets the unobscured in view.
        /// </summary>
        /// <param name="Rebar"></param>
        /// <param name="View"></param>
        /// <param name="unobscured"></param>
        /// <returns name="Rebar"></returns>
        /// <search>
        /// Rebar.SetUnobscuredInView
        /// </search>
        [MultiReturn(new[] { "Rebar" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> SetUnobscuredInView(
            object Rebar,
            object View,
            bool unobscured)
        {
            // Returns the input bar unchanged after setting unobscured display in the given view.
            ServiceRebar.SetUnobscuredInView(Initializer.Document, Rebar, View, unobscured);

            return new Dictionary<string, object>
            {
                { "Rebar", Rebar }
            };
        }
    }
}
