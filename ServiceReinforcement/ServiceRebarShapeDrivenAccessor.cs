/*
 * Sets and reads the bar layout of shape-driven Rebar through its shape-driven accessor; each node
 * calls one accessor member. Layout setters run inside doc.InTransaction and convert spacing and
 * array length from millimetres to feet, while bar counts and the side and end flags pass through.
 * Driving curves and the distribution path are read without a transaction and returned as Dynamo
 * curves.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using CaribouReinforcement.Extensions;
using DS = Autodesk.DesignScript.Geometry;

namespace ServiceReinforcement
{
    /// <summary>The layout of shape-driven rebar; spacings and lengths in mm.</summary>
    public static class ServiceRebarShapeDrivenAccessor
    {
        /// <summary>
        /// The element is looked up by id as a Rebar and a fresh accessor is taken on each call;
        /// none is kept between nodes.
        /// </summary>
        static RebarShapeDrivenAccessor Get(Document doc, object rebar) =>
            doc.GetElement<Rebar>(rebar, "Rebar").GetShapeDrivenAccessor();

        /// <summary>
        /// Curves keep Revit's order, converted one by one.
        /// </summary>
        public static List<DS.Curve> ComputeDrivingCurves(Document doc, object rebar) =>
            Get(doc, rebar).ComputeDrivingCurves().Select(c => c.ToDynamoCurve()).ToList();

        public static DS.Curve GetDistributionPath(Document doc, object rebar) => Get(doc, rebar).GetDistributionPath().ToDynamoCurve();

        /// <summary>
        /// Five positions over 800 mm become 2.6247 ft; with first and last bars included, Revit
        /// spaces them 200 mm apart.
        /// </summary>
        public static void SetLayoutAsFixedNumber(Document doc, object rebar, int numberOfBarPositions, double arrayLength,
            bool barsOnNormalSide, bool includeFirstBar, bool includeLastBar) =>
            doc.InTransaction(() => Get(doc, rebar).SetLayoutAsFixedNumber(numberOfBarPositions, arrayLength.ToFeet(), barsOnNormalSide, includeFirstBar, includeLastBar));

        public static void SetLayoutAsMaximumSpacing(Document doc, object rebar, double spacing, double arrayLength,
            bool barsOnNormalSide, bool includeFirstBar, bool includeLastBar) =>
            doc.InTransaction(() => Get(doc, rebar).SetLayoutAsMaximumSpacing(spacing.ToFeet(), arrayLength.ToFeet(), barsOnNormalSide, includeFirstBar, includeLastBar));

        /// <summary>
        /// Unlike maximum spacing, Revit measures this spacing as the clear distance between bars,
        /// not between their centres.
        /// </summary>
        public static void SetLayoutAsMinimumClearSpacing(Document doc, object rebar, double spacing, double arrayLength,
            bool barsOnNormalSide, bool includeFirstBar, bool includeLastBar) =>
            doc.InTransaction(() => Get(doc, rebar).SetLayoutAsMinimumClearSpacing(spacing.ToFeet(), arrayLength.ToFeet(), barsOnNormalSide, includeFirstBar, includeLastBar));

        /// <summary>
        /// The count passes through, the spacing is converted from mm.
        /// </summary>
        public static void SetLayoutAsNumberWithSpacing(Document doc, object rebar, int numberOfBarPositions, double spacing,
            bool barsOnNormalSide, bool includeFirstBar, bool includeLastBar) =>
            doc.InTransaction(() => Get(doc, rebar).SetLayoutAsNumberWithSpacing(numberOfBarPositions, spacing.ToFeet(), barsOnNormalSide, includeFirstBar, includeLastBar));

        /// <summary>
        /// Drops the set back to one bar, in its own transaction.
        /// </summary>
        public static void SetLayoutAsSingle(Document doc, object rebar) => doc.InTransaction(() => Get(doc, rebar).SetLayoutAsSingle());
    }
}
