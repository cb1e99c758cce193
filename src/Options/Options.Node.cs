/*
 * Exposes fixed option values to Dynamo as nodes with no inputs, with one static class for each
 * option family. Each public method builds a new one-entry dictionary. Its key repeats the name in
 * the method's MultiReturn attribute, and its value is whatever the matching ServiceReinforcement
 * factory method returns, so the value reaches a graph through a single named output port. None of
 * the classes hold fields or state, and no method calls another, so the nodes can run in any order
 * and each call yields a new dictionary.
 */
using Autodesk.DesignScript.Geometry;
using Autodesk.DesignScript.Runtime;
using ServiceReinforcement;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Options
{
    /// <summary>
    /// Fabric location choices. Both methods publish under the same "FabricLocation" key, so the
    /// two nodes have identically named output ports.
    /// </summary>
    public static class FabricLocation
    {
        /// <summary>
        /// Marked hidden from the Dynamo library. The body is empty, so the class initialises
        /// nothing and has no static state.
        /// </summary>
        [IsVisibleInDynamoLibrary(false)]
        static FabricLocation() { }

        /// <summary>
        /// Dynamo names the output port from the MultiReturn string and takes the port's value by
        /// looking up that same key in the returned dictionary. The attribute text and the
        /// dictionary key below must therefore stay identical, or the port gets no value from this
        /// dictionary.
        /// </summary>
        [MultiReturn(new[] { "FabricLocation" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> BottomOrInternal()
        {
            // The target-typed new() builds a Dictionary<string, Object> with one entry. The
            // service result is stored as Object, so its concrete type is whatever
            // ServiceFabricLocation.BottomOrInternal produces.
            return new(){
                { "FabricLocation", ServiceFabricLocation.BottomOrInternal() }
            };
        }

        [MultiReturn(new[] { "FabricLocation" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> TopOrExternal()
        {
            return new(){
                { "FabricLocation", ServiceFabricLocation.TopOrExternal() }
            };
        }
    }

    /// <summary>
    /// Hook orientation choices. Left and Right both publish under the "RebarHookOrientation" key,
    /// matching their MultiReturn names.
    /// </summary>
    public static class RebarHookOrientation
    {
        [IsVisibleInDynamoLibrary(false)]
        static RebarHookOrientation() { }

        [MultiReturn(new[] { "RebarHookOrientation" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> Left()
        {
            return new(){
                { "RebarHookOrientation", ServiceRebarHookOrientation.Left() }
            };
        }

        [MultiReturn(new[] { "RebarHookOrientation" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> Right()
        {
            return new(){
                { "RebarHookOrientation", ServiceRebarHookOrientation.Right() }
            };
        }
    }

    /// <summary>
    /// Five layout pattern choices. The key and port name is the shorter "LayoutPattern" rather
    /// than the class name, and all five methods share it.
    /// </summary>
    public static class FabricSheetLayoutPattern
    {
        [IsVisibleInDynamoLibrary(false)]
        static FabricSheetLayoutPattern() { }

        [MultiReturn(new[] { "LayoutPattern" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> ActualSpacing()
        {
            return new(){
                { "LayoutPattern", ServiceFabricSheetLayoutPattern.ActualSpacing() }
            };
        }

        [MultiReturn(new[] { "LayoutPattern" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> FixedNumber()
        {
            return new(){
                { "LayoutPattern", ServiceFabricSheetLayoutPattern.FixedNumber() }
            };
        }

        [MultiReturn(new[] { "LayoutPattern" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> MaximumSpacing()
        {
            return new(){
                { "LayoutPattern", ServiceFabricSheetLayoutPattern.MaximumSpacing() }
            };
        }

        [MultiReturn(new[] { "LayoutPattern" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> NumberWithSpacing()
        {
            return new(){
                { "LayoutPattern", ServiceFabricSheetLayoutPattern.NumberWithSpacing() }
            };
        }

        [MultiReturn(new[] { "LayoutPattern" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> QuantitativeSpacing()
        {
            return new(){
                { "LayoutPattern", ServiceFabricSheetLayoutPattern.QuantitativeSpacing() }
            };
        }
    }

    /// <summary>
    /// Four alignment choices published under "Alignment". NullAlignment is built like the others:
    /// it still returns a one-entry dictionary, whatever value the service yields.
    /// </summary>
    public static class FabricSheetAlignment
    {
        [IsVisibleInDynamoLibrary(false)]
        static FabricSheetAlignment() { }

        [MultiReturn(new[] { "Alignment" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> NullAlignment()
        {
            return new(){
                { "Alignment", ServiceFabricSheetAlignment.NullAlignment() }
            };
        }

        [MultiReturn(new[] { "Alignment" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> StartingEdgeAlignment()
        {
            return new(){
                { "Alignment", ServiceFabricSheetAlignment.StartingEdgeAlignment() }
            };
        }

        [MultiReturn(new[] { "Alignment" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> EndingEdgeAlignment()
        {
            return new(){
                { "Alignment", ServiceFabricSheetAlignment.EndingEdgeAlignment() }
            };
        }

        [MultiReturn(new[] { "Alignment" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> BothEdgesAlignment()
        {
            return new(){
                { "Alignment", ServiceFabricSheetAlignment.BothEdgesAlignment() }
            };
        }
    }

    public static class MultiplanarOption
    {
        [IsVisibleInDynamoLibrary(false)]
        static MultiplanarOption() { }

        /// <summary>
        /// Here the key carries the class name as a dotted prefix and differs for each method. Each
        /// node's port therefore shows that full name, and the two nodes in this class do not share
        /// a port name.
        /// </summary>
        [MultiReturn(new[] { "MultiplanarOption.IncludeAllMultiplanarCurves" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> IncludeAllMultiplanarCurves()
        {
            // The service method uses an underscore prefix while the key uses a dot. Only the key
            // has to match the MultiReturn string; the service name does not.
            return new(){
                { "MultiplanarOption.IncludeAllMultiplanarCurves", ServiceMultiplanarOption.MultiplanarOption_IncludeAllMultiplanarCurves()}
            };
        }

        [MultiReturn(new[] { "MultiplanarOption.IncludeOnlyPlanarCurves" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> IncludeOnlyPlanarCurves()
        {
            return new(){
                { "MultiplanarOption.IncludeOnlyPlanarCurves", ServiceMultiplanarOption.MultiplanarOption_IncludeOnlyPlanarCurves() }
            };
        }
    }

    public static class RebarDeformationType
    {
        [IsVisibleInDynamoLibrary(false)]
        static RebarDeformationType() { }

        /// <summary>
        /// Unlike the other option classes, each method here uses its own key ("Deformed" or
        /// "Plain") rather than one shared key, so the output port name depends on which option
        /// node is used.
        /// </summary>
        [MultiReturn(new[] { "Deformed" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> Deformed()
        {
            return new()
            {
                {"Deformed", ServiceRebarDeformationType.Deformed() }
            };
        }

        /// <summary>
        /// The "Plain" key must match this method's own MultiReturn entry, not the one on Deformed.
        /// </summary>
        [MultiReturn(new[] { "Plain" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> Plain()
        {
            return new()
            {
                {"Plain", ServiceRebarDeformationType.Plain() }
            };
        }
    }

    /// <summary>
    /// Layout rule choices under the shared "RebarLayoutRule" key. FixedNumber, MaximumSpacing and
    /// NumberWithSpacing have the same names as methods in FabricSheetLayoutPattern, but these call
    /// ServiceRebarLayoutRule, not ServiceFabricSheetLayoutPattern.
    /// </summary>
    public static class RebarLayoutRule
    {
        [IsVisibleInDynamoLibrary(false)]
        static RebarLayoutRule() { }

        [MultiReturn(new[] { "RebarLayoutRule" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> Single()
        {
            return new(){
                { "RebarLayoutRule", ServiceRebarLayoutRule.Single() }
            };
        }

        [MultiReturn(new[] { "RebarLayoutRule" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> FixedNumber()
        {
            return new(){
                { "RebarLayoutRule", ServiceRebarLayoutRule.FixedNumber() }
            };
        }

        [MultiReturn(new[] { "RebarLayoutRule" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> MaximumSpacing()
        {
            return new(){
                { "RebarLayoutRule", ServiceRebarLayoutRule.MaximumSpacing() }
            };
        }

        [MultiReturn(new[] { "RebarLayoutRule" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> NumberWithSpacing()
        {
            return new(){
                { "RebarLayoutRule", ServiceRebarLayoutRule.NumberWithSpacing() }
            };
        }

        [MultiReturn(new[] { "RebarLayoutRule" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> MinimumClearSpacing()
        {
            return new(){
                { "RebarLayoutRule", ServiceRebarLayoutRule.MinimumClearSpacing() }
            };
        }
    }

    /// <summary>
    /// The "DistributionType" key matches the one used by Rebar.Properties.GetDistributionType, so
    /// both kinds of node present an output port with the same name.
    /// </summary>
    public static class DistributionType
    {
        [IsVisibleInDynamoLibrary(false)]
        static DistributionType() { }

        [MultiReturn(new[] { "DistributionType" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> Uniform()
        {
            return new(){
                { "DistributionType", ServiceDistributionType.Uniform() }
            };
        }

        [MultiReturn(new[] { "DistributionType" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> VaryingLength()
        {
            return new(){
                { "DistributionType", ServiceDistributionType.VaryingLength() }
            };
        }
    }

    /// <summary>
    /// Rebar style choices under "RebarStyle". Like every class in this file, it adds no logic
    /// beyond wrapping the service value.
    /// </summary>
    public static class RebarStyle
    {
        [IsVisibleInDynamoLibrary(false)]
        static RebarStyle() { }

        [MultiReturn(new[] { "RebarStyle" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> Standard()
        {
            return new(){
                { "RebarStyle", ServiceRebarStyle.Standard() }
            };
        }

        [MultiReturn(new[] { "RebarStyle" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> StirrupTie()
        {
            return new(){
                { "RebarStyle", ServiceRebarStyle.StirrupTie() }
            };
        }
    }
}
