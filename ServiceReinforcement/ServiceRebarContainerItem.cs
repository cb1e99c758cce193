/*
 * Wraps Revit's RebarContainerItem members as static node methods, each taking the document and
 * untyped node inputs. Get turns the item input into a RebarContainerItem, views and hook types
 * are resolved through the document, and the matching Revit member is then called. Reads call
 * Revit directly. Every change (presentation mode, hidden bars, layout, spacing, depth, pitch,
 * turns) goes through doc.InTransaction. Lengths are converted between millimetres and Revit's
 * feet with ToFeet and ToMillimetres, and curves come back as Dynamo curves through ToDynamo;
 * nothing is kept between calls.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using CaribouReinforcement.Extensions;
using DS = Autodesk.DesignScript.Geometry;

namespace ServiceReinforcement
{
    /// <summary>The items of a rebar container: their bars, layout and per-view display. Lengths in mm.</summary>
    public static class ServiceRebarContainerItem
    {
        /// <summary>
        /// Items are not elements, so the input is cast rather than fetched by id from the
        /// document; the string is the input name that Cast is given.
        /// </summary>
        static RebarContainerItem Get(object rebarContainerItem) => rebarContainerItem.Cast<RebarContainerItem>("RebarContainerItem");

        /// <summary>
        /// Each Revit curve is converted in order, so list positions match Revit's result; ToList
        /// runs the conversion at once rather than when the list is enumerated.
        /// </summary>
        static List<DS.Curve> ToDynamo(IEnumerable<Curve> curves) => curves.Select(c => c.ToDynamoCurve()).ToList();

        /// <summary>
        /// The view input is resolved to a View element before Revit is asked, so a wrong view
        /// input fails at the lookup and not inside Revit.
        /// </summary>
        public static bool CanApplyPresentationMode(Document doc, object rebarContainerItem, object view) =>
            Get(rebarContainerItem).CanApplyPresentationMode(doc.GetElement<View>(view, nameof(view)));

        public static bool CanUseHookType(Document doc, object rebarContainerItem, object proposedHook) =>
            Get(rebarContainerItem).CanUseHookType(doc.ToElementId(proposedHook, nameof(proposedHook)));

        public static RebarPresentationMode GetPresentationMode(Document doc, object rebarContainerItem, object view) =>
            Get(rebarContainerItem).GetPresentationMode(doc.GetElement<View>(view, nameof(view)));

        /// <summary>
        /// Both the view lookup and the ToEnum parse of the mode input sit inside the lambda, so
        /// they run inside the transaction.
        /// </summary>
        public static void SetPresentationMode(Document doc, object rebarContainerItem, object view, object rebarPresentationMode) =>
            doc.InTransaction(() => Get(rebarContainerItem).SetPresentationMode(doc.GetElement<View>(view, nameof(view)),
                rebarPresentationMode.ToEnum<RebarPresentationMode>(nameof(rebarPresentationMode))));

        public static void ClearPresentationMode(Document doc, object rebarContainerItem, object view) =>
            doc.InTransaction(() => Get(rebarContainerItem).ClearPresentationMode(doc.GetElement<View>(view, nameof(view))));

        /// <summary>
        /// barIndex is the position of the bar within the item's set, counted from 0 as in Revit.
        /// </summary>
        public static bool IsBarHidden(Document doc, object rebarContainerItem, object view, int barIndex) =>
            Get(rebarContainerItem).IsBarHidden(doc.GetElement<View>(view, nameof(view)), barIndex);

        public static void SetBarHiddenStatus(Document doc, object rebarContainerItem, object view, int barIndex, bool hide) =>
            doc.InTransaction(() => Get(rebarContainerItem).SetBarHiddenStatus(doc.GetElement<View>(view, nameof(view)), barIndex, hide));

        /// <summary>
        /// Returns every driving curve of the item as a list.
        /// </summary>
        public static List<DS.Curve> ComputeDrivingCurve(Document doc, object rebarContainerItem) => ToDynamo(Get(rebarContainerItem).ComputeDrivingCurves());

        public static bool DoesBarExistAtPosition(Document doc, object rebarContainerItem, int position) =>
            Get(rebarContainerItem).DoesBarExistAtPosition(position);

        public static RebarBendData GetBendData(Document doc, object rebarContainerItem) => Get(rebarContainerItem).GetBendData();

        public static List<DS.Curve> GetCenterlineCurves(Document doc, object rebarContainerItem, bool adjustForSelfIntersection, bool suppressHooks, bool suppressBendRadius) =>
            ToDynamo(Get(rebarContainerItem).GetCenterlineCurves(adjustForSelfIntersection, suppressHooks, suppressBendRadius));

        /// <summary>
        /// Same as the overload above, plus a MultiplanarOption parsed from its name, e.g.
        /// "IncludeAllMultiplanarCurves".
        /// </summary>
        public static List<DS.Curve> GetCenterlineCurves(Document doc, object rebarContainerItem, bool adjustForSelfIntersection, bool suppressHooks, bool suppressBendRadius,
            object multiplanarOption) =>
            ToDynamo(Get(rebarContainerItem).GetCenterlineCurves(adjustForSelfIntersection, suppressHooks, suppressBendRadius,
                multiplanarOption.ToEnum<MultiplanarOption>(nameof(multiplanarOption))));

        public static DS.Curve GetDistributionPath(Document doc, object rebarContainerItem) => Get(rebarContainerItem).GetDistributionPath().ToDynamoCurve();

        /// <summary>
        /// barEnd is 0 for the start and 1 for the end of the bar, as Revit numbers them.
        /// </summary>
        public static RebarHookOrientation GetHookOrientation(Document doc, object rebarContainerItem, int barEnd) => Get(rebarContainerItem).GetHookOrientation(barEnd);

        public static ElementId GetHookTypeId(Document doc, object rebarContainerItem, int barEnd) => Get(rebarContainerItem).GetHookTypeId(barEnd);

        public static void SetLayoutAsSingle(Document doc, object rebarContainerItem) => doc.InTransaction(() => Get(rebarContainerItem).SetLayoutAsSingle());

        /// <summary>
        /// Only the array length is converted: 800 mm becomes about 2.625 ft. The bar count and the
        /// three flags pass through unchanged.
        /// </summary>
        public static void SetLayoutAsFixedNumber(Document doc, object rebarContainerItem, int numberOfBarPositions, double arrayLength,
            bool barsOnNormalSide, bool includeFirstBar, bool includeLastBar) =>
            doc.InTransaction(() => Get(rebarContainerItem).SetLayoutAsFixedNumber(numberOfBarPositions, arrayLength.ToFeet(), barsOnNormalSide, includeFirstBar, includeLastBar));

        /// <summary>
        /// Spacing and array length are both converted from mm, e.g. 200 mm over 800 mm become
        /// about 0.656 ft over 2.625 ft.
        /// </summary>
        public static void SetLayoutAsMaximumSpacing(Document doc, object rebarContainerItem, double spacing, double arrayLength,
            bool barsOnNormalSide, bool includeFirstBar, bool includeLastBar) =>
            doc.InTransaction(() => Get(rebarContainerItem).SetLayoutAsMaximumSpacing(spacing.ToFeet(), arrayLength.ToFeet(), barsOnNormalSide, includeFirstBar, includeLastBar));

        /// <summary>
        /// The spacing is converted from mm, but the count is not; the array length follows from
        /// count and spacing.
        /// </summary>
        public static void SetLayoutAsNumberWithSpacing(Document doc, object rebarContainerItem, int numberOfBarPositions, double spacing,
            bool barsOnNormalSide, bool includeFirstBar, bool includeLastBar) =>
            doc.InTransaction(() => Get(rebarContainerItem).SetLayoutAsNumberWithSpacing(numberOfBarPositions, spacing.ToFeet(), barsOnNormalSide, includeFirstBar, includeLastBar));

        /// <summary>
        /// Revit holds the spacing in feet, so 0.5 ft is returned as 152.4 mm.
        /// </summary>
        public static double GetMaxSpacing(Document doc, object rebarContainerItem) => Get(rebarContainerItem).MaxSpacing.ToMillimetres();

        /// <summary>
        /// The mm input is converted to feet before it is assigned, inside the transaction.
        /// </summary>
        public static void SetMaxSpacing(Document doc, object rebarContainerItem, double spacing) =>
            doc.InTransaction(() => Get(rebarContainerItem).MaxSpacing = spacing.ToFeet());

        /// <summary>
        /// Depth read in feet and returned in mm, like the spacing above.
        /// </summary>
        public static double GetMultiplanarDepth(Document doc, object rebarContainerItem) => Get(rebarContainerItem).MultiplanarDepth.ToMillimetres();

        public static void SetMultiplanarDepth(Document doc, object rebarContainerItem, double multiplanarDepth) =>
            doc.InTransaction(() => Get(rebarContainerItem).MultiplanarDepth = multiplanarDepth.ToFeet());

        /// <summary>
        /// The pitch is converted both ways like the other lengths.
        /// </summary>
        public static double GetPitch(Document doc, object rebarContainerItem) => Get(rebarContainerItem).Pitch.ToMillimetres();

        public static void SetPitch(Document doc, object rebarContainerItem, double pitch) =>
            doc.InTransaction(() => Get(rebarContainerItem).Pitch = pitch.ToFeet());

        /// <summary>
        /// A count of turns, so no unit conversion either way.
        /// </summary>
        public static int GetTopFinishingTurns(Document doc, object rebarContainerItem) => Get(rebarContainerItem).TopFinishingTurns;

        public static void SetTopFinishingTurns(Document doc, object rebarContainerItem, int topFinishingTurns) =>
            doc.InTransaction(() => Get(rebarContainerItem).TopFinishingTurns = topFinishingTurns);
    }
}
