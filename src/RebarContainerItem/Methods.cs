/*
 * Wraps ServiceRebarContainerItem operations as Dynamo nodes that act on one rebar container item
 * in the document from CaribouReinforcement.System.Initializer.Document. Query nodes forward the
 * item and their inputs and return the service result under the key named in their MultiReturn
 * attribute. Setter nodes call the service for its side effect and return the same item object
 * they received, so a graph can chain more nodes after the change. No state is kept between calls,
 * and the inputs are passed on without checks.
 */
using ServiceReinforcement;
using Autodesk.DesignScript.Runtime;
using Autodesk.DesignScript.Geometry;
using System;
using System.Collections.Generic;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;


namespace RebarContainerItem
{
    /// <summary>
    /// Stateless; every method reads the shared document on each call.
    /// </summary>
    public static class Methods
    {
        /// <summary>
        /// Hidden from the library so the empty static constructor never appears as a node.
        /// </summary>
        [IsVisibleInDynamoLibrary(false)]
        static Methods()
        {
        }

        /// <summary>
        /// Returns whatever the service reports for this item and view under the key Bool.
        /// </summary>
        [MultiReturn(new[] { "Bool" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> CanApplyPresentationMode(
            Object RebarContainerItem,
            Object View)
        {
            var Bool = ServiceRebarContainerItem.CanApplyPresentationMode(CaribouReinforcement.System.Initializer.Document, RebarContainerItem, View);
            return new Dictionary<string, object>
            {
                { "Bool", Bool }
            };
        }

        /// <summary>
        /// Forwards the proposed hook to the service and returns its answer under Bool; the item
        /// itself is not changed.
        /// </summary>
        [MultiReturn(new[] { "Bool" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> CanUseHookType(
            Object RebarContainerItem,
            Object ProposedHook)
        {
            var Bool = ServiceRebarContainerItem.CanUseHookType(CaribouReinforcement.System.Initializer.Document, RebarContainerItem, ProposedHook);
            return new Dictionary<string, object>
            {
                { "Bool", Bool }
            };
        }

        /// <summary>
        /// Clears the mode for the given view, then returns the input item unchanged so later nodes
        /// can keep working on it.
        /// </summary>
        [MultiReturn(new[] { "RebarContainerItem" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> ClearPresentationMode(
            Object RebarContainerItem,
            Object View)
        {
            ServiceRebarContainerItem.ClearPresentationMode(CaribouReinforcement.System.Initializer.Document, RebarContainerItem, View);
            return new Dictionary<string, object>
            {
                { "RebarContainerItem", RebarContainerItem }
            };
        }

        /// <summary>
        /// Returns the service result under Curves.
        /// </summary>
        [MultiReturn(new[] { "Curves" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> ComputeDrivingCurve(
            Object RebarContainerItem)
        {
            var Curves = ServiceRebarContainerItem.ComputeDrivingCurve(CaribouReinforcement.System.Initializer.Document, RebarContainerItem);

            // The result is held in an Object variable and placed under Curves exactly as the
            // service returned it.
            Object lacing = Curves;
            lacing = Curves;
            return new Dictionary<string, object>
            {
                { "Curves", lacing }
            };
        }

        /// <summary>
        /// Position is forwarded as given; this node does no range check on it.
        /// </summary>
        [MultiReturn(new[] { "Bool" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> DoesBarExistAtPosition(
            Object RebarContainerItem,
            Int32 Position)
        {
            var Bool = ServiceRebarContainerItem.DoesBarExistAtPosition(CaribouReinforcement.System.Initializer.Document, RebarContainerItem, Position);
            return new Dictionary<string, object>
            {
                { "Bool", Bool }
            };
        }

        /// <summary>
        /// Returns the bend data object from the service under the key RebarBendData, stored
        /// through an Object variable without conversion.
        /// </summary>
        [MultiReturn(new[] { "RebarBendData" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> GetBendData(
            Object RebarContainerItem)
        {
            var RebarBendData = ServiceRebarContainerItem.GetBendData(CaribouReinforcement.System.Initializer.Document, RebarContainerItem);

            Object lacing = RebarBendData;
            lacing = RebarBendData;
            return new Dictionary<string, object>
            {
                { "RebarBendData", lacing }
            };
        }
        /// <summary>
        /// The three flags are forwarded in declaration order. Their spellings are the node input
        /// names, so renaming them changes the node's inputs.
        /// </summary>
        [MultiReturn(new[] { "Curves" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> GetCenterlineCurves(
            Object RebarContainerItem,
            Boolean adjustForSelftIntersection,
            Boolean surpressHooks,
            Boolean surpressBendRadius)
        {
            var Curves = ServiceRebarContainerItem.GetCenterlineCurves(CaribouReinforcement.System.Initializer.Document, RebarContainerItem, adjustForSelftIntersection, surpressHooks, surpressBendRadius);
            return new Dictionary<string, object>
            {
                { "Curves", Curves }
            };
        }

        /// <summary>
        /// Overload that adds a MultiplanarOption input, forwarded as the last argument; otherwise
        /// identical to the three-flag version.
        /// </summary>
        [MultiReturn(new[] { "Curves" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> GetCenterlineCurves(
            Object RebarContainerItem,
            Boolean adjustForSelftIntersection,
            Boolean surpressHooks,
            Boolean surpressBendRadius,
            Object MultiplanarOption)
        {
            var Curves = ServiceRebarContainerItem.GetCenterlineCurves(CaribouReinforcement.System.Initializer.Document, RebarContainerItem, adjustForSelftIntersection, surpressHooks, surpressBendRadius, MultiplanarOption);
            return new Dictionary<string, object>
            {
                { "Curves", Curves }
            };
        }

        /// <summary>
        /// The output key is Line, matching the MultiReturn name.
        /// </summary>
        [MultiReturn(new[] { "Line" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> GetDistributionPath(
            Object RebarContainerItem)
        {
            var Line = ServiceRebarContainerItem.GetDistributionPath(CaribouReinforcement.System.Initializer.Document, RebarContainerItem);
            return new Dictionary<string, object>
            {
                { "Line", Line }
            };
        }

        
        /// <summary>
        /// BarEnd is forwarded as a plain int with no check here; the result goes under
        /// RebarHookOrientation.
        /// </summary>
        [MultiReturn(new[] { "RebarHookOrientation" })]   
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> GetHookOrientation(
            Object RebarContainerItem,
            int BarEnd)
        {
            var Orientation= ServiceRebarContainerItem.GetHookOrientation(CaribouReinforcement.System.Initializer.Document, RebarContainerItem, BarEnd);
            return new Dictionary<string, object>
            {
                { "RebarHookOrientation", Orientation}
            };
        }

        /// <summary>
        /// Returns the hook type id for the chosen bar end under ElementId.
        /// </summary>
        [MultiReturn(new[] { "ElementId" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> GetHookTypeId(
            Object RebarContainerItem,
            Int32 BarEnd)
        {
            var ElementId = ServiceRebarContainerItem.GetHookTypeId(CaribouReinforcement.System.Initializer.Document, RebarContainerItem, BarEnd);
            return new Dictionary<string, object>
            {
                { "ElementId", ElementId }
            };
        }

        /// <summary>
        /// Reads the mode for one view; the result goes under RebarPresentationMode.
        /// </summary>
        [MultiReturn(new[] { "RebarPresentationMode" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> GetPresentationMode(
            Object RebarContainerItem,
            Object View)
        {
            var presentationMode = ServiceRebarContainerItem.GetPresentationMode(CaribouReinforcement.System.Initializer.Document, RebarContainerItem, View);
            return new Dictionary<string, object>
            {
                { "RebarPresentationMode", presentationMode}
            };
        }

        /// <summary>
        /// The view input is named dbView here, and that name is what the node shows. Returns the
        /// input item after the mode is set.
        /// </summary>
        [MultiReturn(new[] { "RebarContainerItem" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> SetPresentationMode(
            Object RebarContainerItem,
            Object dbView,
            Object RebarPresentationMode)
        {
            ServiceRebarContainerItem.SetPresentationMode(CaribouReinforcement.System.Initializer.Document, RebarContainerItem, dbView, RebarPresentationMode);
            return new Dictionary<string, object>
            {
                { "RebarContainerItem", RebarContainerItem}
            };
        }

        /// <summary>
        /// BarIndex selects the bar whose hidden state in View is returned under Bool.
        /// </summary>
        [MultiReturn(new[] { "Bool" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> IsBarHidden(
            Object RebarContainerItem,
            Object View,
            Int32 BarIndex)
        {
            var Bool = ServiceRebarContainerItem.IsBarHidden(CaribouReinforcement.System.Initializer.Document, RebarContainerItem, View, BarIndex);
            return new Dictionary<string, object>
            {
                { "Bool", Bool }
            };
        }

        /// <summary>
        /// Sets the hidden status for one bar index in one view, then returns the input item.
        /// </summary>
        [MultiReturn(new[] { "RebarContainerItem" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> SetBarHiddenStatus(
            Object RebarContainerItem,
            Object View,
            Int32 barIndex,
            Boolean Hide)
        {
            ServiceRebarContainerItem.SetBarHiddenStatus(CaribouReinforcement.System.Initializer.Document, RebarContainerItem, View, barIndex, Hide);
            return new Dictionary<string, object>
            {
                { "RebarContainerItem", RebarContainerItem }
            };
        }

        /// <summary>
        /// Forwards the count, array length and three bar-inclusion flags in declaration order,
        /// then returns the input item.
        /// </summary>
        [MultiReturn(new[] { "RebarContainerItem" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> SetLayoutAsFixedNumber(
            Object RebarContainerItem,
            Int32 numberOfBarPositions,
            Double arrayLength,
            Boolean barsOnNormalSide,
            Boolean includeFirstBar,
            Boolean includeLastBar)
        {
            ServiceRebarContainerItem.SetLayoutAsFixedNumber(CaribouReinforcement.System.Initializer.Document, RebarContainerItem, numberOfBarPositions, arrayLength, barsOnNormalSide, includeFirstBar, includeLastBar);
            return new Dictionary<string, object>
            {
                { "RebarContainerItem", RebarContainerItem }
            };
        }

        /// <summary>
        /// Same shape as the fixed-number node, with a spacing value in place of the bar count.
        /// </summary>
        [MultiReturn(new[] { "RebarContainerItem" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> SetLayoutAsMaximumSpacing(
            Object RebarContainerItem,
            Double spacing,
            Double arrayLength,
            Boolean barsOnNormalSide,
            Boolean includeFirstBar,
            Boolean includeLastBar)
        {
            // The arguments go in the same order as the node inputs.
            ServiceRebarContainerItem.SetLayoutAsMaximumSpacing(CaribouReinforcement.System.Initializer.Document, RebarContainerItem, spacing, arrayLength, barsOnNormalSide, includeFirstBar, includeLastBar);
            return new Dictionary<string, object>
            {
                { "RebarContainerItem", RebarContainerItem }
            };
        }

        /// <summary>
        /// Takes both a bar count and a spacing but no array length, unlike the two layout nodes
        /// above.
        /// </summary>
        [MultiReturn(new[] { "RebarContainerItem" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> SetLayoutAsNumberWithSpacing(
            Object RebarContainerItem,
            Int32 numberOfBarPositions,
            Double spacing,
            Boolean barsOnNormalSide,
            Boolean includeFirstBar,
            Boolean includeLastBar)
        {
            ServiceRebarContainerItem.SetLayoutAsNumberWithSpacing(CaribouReinforcement.System.Initializer.Document, RebarContainerItem, numberOfBarPositions, spacing, barsOnNormalSide, includeFirstBar, includeLastBar);
            return new Dictionary<string, object>
            {
                { "RebarContainerItem", RebarContainerItem }
            };
        }

        /// <summary>
        /// Needs only the item; no layout values are forwarded.
        /// </summary>
        [MultiReturn(new[] { "RebarContainerItem" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> SetLayoutAsSingle(
            Object RebarContainerItem)
        {
            ServiceRebarContainerItem.SetLayoutAsSingle(CaribouReinforcement.System.Initializer.Document, RebarContainerItem);
            return new Dictionary<string, object>
            {
                { "RebarContainerItem", RebarContainerItem }
            };
        }

    }
}
