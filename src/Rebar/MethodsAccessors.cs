using System.Collections.Generic;
using Autodesk.DesignScript.Geometry;
using Autodesk.DesignScript.Runtime;
using ServiceReinforcement;
using CaribouReinforcement.System;

namespace Rebar
{
    /// <summary>
    /// Nodes for shape-driven bars: they read driving curves and the distribution path, and set the
    /// layout rule. Each goes through ServiceRebarShapeDrivenAccessor with Initializer.Document.
    /// </summary>
    public static class MethodsAccessors
    {
        /// <summary>
        /// The attribute keeps this empty static constructor out of the Dynamo library.
        /// </summary>
        [IsVisibleInDynamoLibrary(false)]
        static MethodsAccessors()
        {
        }

        /// <summary>
        /// This node has no XML summary, so its search terms come only from the method name.
        /// </summary>
        [MultiReturn(new[] { "Curves" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> ComputeDrivingCurves(
            object Rebar)
        {
            // The curves come from the service as a single object and are passed on unchanged.
            var curves = ServiceRebarShapeDrivenAccessor.ComputeDrivingCurves(
                Initializer.Document,
                Rebar);

            return new Dictionary<string, object>
            {
                { "Curves", curves }
            };
        }

        /// <summary>
        /// This node has no XML summary, so its search terms come only from the method name.
        /// </summary>
        [MultiReturn(new[] { "Line" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> GetDistributionPath(
            object Rebar)
        {
            // The path comes from the service as a single object. The output port is named "Line".
            var line = ServiceRebarShapeDrivenAccessor.GetDistributionPath(
                Initializer.Document,
                Rebar);

            return new Dictionary<string, object>
            {
                { "Line", line }
            };
        }

        /// <summary>
        /// Sets the layout rule for the specified shape-driven Rebar.
        /// </summary>
        /// <param name="Rebar">The Rebar element.</param>
        /// <param name="numberOfBarPositions">The number of bar positions.</param>
        /// <param name="arrayLength">The distribution path/curve length.</param>
        /// <param name="barsOnNormalSide">True to place bars on normal side, false otherwise.</param>
        /// <param name="includeFirstBar">True to add first bar, false otherwise.</param>
        /// <param name="includeLastBar">True to add last bar, false otherwise.</param>
        /// <returns name="Rebar">The Rebar element.</returns>
        /// <search>
        /// Rebar.SetLayoutAsFixedNumber
        /// </search>
        [MultiReturn(new[] { "Rebar" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> SetLayoutAsFixedNumber(
            object Rebar, 
            int numberOfBarPositions, 
            double arrayLength, 
            bool barsOnNormalSide, 
            bool includeFirstBar,
            bool includeLastBar)
        {
            // Fixed number layout: the count and the array length define the bar positions. The
            // three flags choose the side of the normal and whether the first and last bars are
            // included.
            ServiceRebarShapeDrivenAccessor.SetLayoutAsFixedNumber(
                Initializer.Document, 
                Rebar,
                numberOfBarPositions, 
                arrayLength, 
                barsOnNormalSide, 
                includeFirstBar,
                includeLastBar);

            // Returns the input bar unchanged so further layout or display nodes can chain.
            return new Dictionary<string, object>
            {
                { "Rebar", Rebar }
            };
        }

        /// <summary>
        /// Sets the layout rule for the specified shape driven Rebar.
        /// </summary>
        /// <param name="Rebar">The Rebar element..</param>
        /// <param name="arrayLength">The distribution length.</param>
        /// <param name="spacing">The maximum spacing.</param>
        /// <param name="barsOnNormalSide">True to place bars on normal side, false otherwise..</param>
        /// <param name="includeFirstBar">True to add first bar, false otherwise.</param>
        /// <param name="includeLastBar">True to add last bar, false otherwise.</param>
        /// <returns name="Rebar">The Rebar element.</returns>
        /// <search>
        /// Rebar.SetLayoutAsMaximumSpacing
        /// </search>
        [MultiReturn(new[] { "Rebar" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> SetLayoutAsMaximumSpacing(
            object Rebar, 
            double spacing, 
            double arrayLength, 
            bool barsOnNormalSide, 
            bool includeFirstBar,
            bool includeLastBar)
        {
            // Note the parameter order here: spacing comes before arrayLength, the reverse of
            // SetLayoutAsFixedNumber, which takes the count before the length. Wiring must follow
            // the names, not the position.
            ServiceRebarShapeDrivenAccessor.SetLayoutAsMaximumSpacing(
                Initializer.Document, 
                Rebar, 
                spacing, 
                arrayLength, 
                barsOnNormalSide, 
                includeFirstBar,
                includeLastBar);

            // Returns the input bar unchanged so further nodes can chain.
            return new Dictionary<string, object>
            {
                { "Rebar", Rebar }
            };
        }

        /// <summary>
        /// Sets the layout rule for the specified shape-driven Rebar.
        /// </summary>
        /// <param name="Rebar">The Rebar element.</param>
        /// <param name="arrayLength">The distribution length.</param>
        /// <param name="spacing">The minimum clear spacing.</param>
        /// <param name="barsOnNormalSide">True to place bars on normal side, false otherwise.</param>
        /// <param name="includeFirstBar">True to add first bar, false otherwise.</param>
        /// <param name="includeLastBar">True to add last bar, false otherwise.</param>
        /// <returns name="Rebar">The Rebar element.</returns>
        /// <search>
        /// Rebar.SetLayoutAsMinimumClearSpacing
        /// </search>
        [MultiReturn(new[] { "Rebar" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> SetLayoutAsMinimumClearSpacing(
            object Rebar, 
            double spacing, 
            double arrayLength, 
            bool barsOnNormalSide, 
            bool includeFirstBar,
            bool includeLastBar)
        {
            // Same argument order as maximum spacing, but here spacing is read as the minimum
            // clear spacing.
            ServiceRebarShapeDrivenAccessor.SetLayoutAsMinimumClearSpacing(
                Initializer.Document, 
                Rebar, 
                spacing, 
                arrayLength, 
                barsOnNormalSide, 
                includeFirstBar,
                includeLastBar);

            // Returns the input bar unchanged so further nodes can chain.
            return new Dictionary<string, object>
            {
                { "Rebar", Rebar }
            };
        }

        /// <summary>
        /// Sets the layout rule for the specified shape-driven Rebar.
        /// </summary>
        /// <param name="Rebar">The Rebar element.</param>
        /// <param name="numberOfBarPositions">The number.</param>
        /// <param name="spacing">The spacing.</param>
        /// <param name="barsOnNormalSide">True to place bars on normal side, false otherwise.</param>
        /// <param name="includeFirstBar">True to add first bar, false otherwise.</param>
        /// <param name="includeLastBar">True to add last bar, false otherwise.</param>
        /// <returns name="Rebar">The Rebar element.</returns>
        /// <search>
        /// Rebar.SetLayoutAsNumberWithSpacing
        /// </search>
        [MultiReturn(new[] { "Rebar" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> SetLayoutAsNumberWithSpacing(
            object Rebar, 
            int numberOfBarPositions, 
            double spacing, 
            bool barsOnNormalSide, 
            bool includeFirstBar,
            bool includeLastBar)
        {
            // This layout takes a count and a spacing and has no length input.
            ServiceRebarShapeDrivenAccessor.SetLayoutAsNumberWithSpacing(
                Initializer.Document, 
                Rebar, 
                numberOfBarPositions, 
                spacing, 
                barsOnNormalSide, 
                includeFirstBar,
                includeLastBar);

            // Returns the input bar unchanged so further nodes can chain.
            return new Dictionary<string, object>
            {
                { "Rebar", Rebar }
            };
        }

        /// <summary>
        /// Sets the layout rule for the specified shape-driven Rebar.
        /// </summary>
        /// <param name="Rebar">The Rebar element.</param>
        /// <returns name="Rebar">The Rebar element.</returns>
        /// <search>
        /// Rebar.SetLayoutAsSingle
        /// </search>
        [MultiReturn(new[] { "Rebar" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> SetLayoutAsSingle(
            object Rebar)
        {
            // A single-bar layout needs no count, spacing or flags.
            ServiceRebarShapeDrivenAccessor.SetLayoutAsSingle(
                Initializer.Document,
                Rebar);

            // Returns the input bar unchanged so further nodes can chain.
            return new Dictionary<string, object>
            {
                { "Rebar", Rebar },
            };
        }
    }
}
