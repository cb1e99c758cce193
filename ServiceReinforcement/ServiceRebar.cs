/*
 * Exposes Revit Rebar creation and per-bar, per-view settings to node calls whose inputs arrive as
 * plain objects. Each input is turned into its Revit form at the call site: elements through
 * GetElement or GetOptionalElement, enums through ToEnum, points and directions through ToPoint
 * and ToDirection, and curves through ToCurves or a CurveLoopWrapper. Creation and every setter
 * run their whole expression inside doc.InTransaction, so lookups fail inside that call. Reads
 * such as GetBendData, CanApplyPresentationMode and the getters call Revit directly. The private
 * Get is the step the non-creating methods share.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using BLSystemReinforcement.RevitWrappers;
using CaribouReinforcement.Extensions;
using DS = Autodesk.DesignScript.Geometry;

namespace ServiceReinforcement
{
    /// <summary>Rebar: creation, properties and what each view shows. Lengths in mm.</summary>
    public static class ServiceRebar
    {
        /// <summary>
        /// Resolves the rebar input under the fixed label "Rebar"; every method below except the
        /// creators starts from it.
        /// </summary>
        static Rebar Get(Document doc, object rebar) => doc.GetElement<Rebar>(rebar, "Rebar");

        /// <summary>
        /// The two trailing true arguments are Revit's useExistingShapeIfPossible and
        /// createNewShape, so this node always lets Revit match an existing shape or make a new
        /// one. ServiceRebarContainer.AppendItemFromCurves passes both through instead. Hook types
        /// go through GetOptionalElement, unlike the bar type and the host.
        /// </summary>
        public static Rebar CreateFromCurves(Document doc, object rebarStyle, object rebarBarType, object startRebarHookType, object endRebarHookType,
            object host, object norm, IList<object> curves, object startHookOrient, object endHookOrient) =>
            doc.InTransaction(() => Rebar.CreateFromCurves(doc,
                rebarStyle.ToEnum<RebarStyle>(nameof(rebarStyle)),
                doc.GetElement<RebarBarType>(rebarBarType, nameof(rebarBarType)),
                doc.GetOptionalElement<RebarHookType>(startRebarHookType, nameof(startRebarHookType)),
                doc.GetOptionalElement<RebarHookType>(endRebarHookType, nameof(endRebarHookType)),
                doc.GetElement<Element>(host, nameof(host)),
                norm.ToDirection(nameof(norm)),
                curves.ToCurves(nameof(curves)),
                startHookOrient.ToEnum<RebarHookOrientation>(nameof(startHookOrient)),
                endHookOrient.ToEnum<RebarHookOrientation>(nameof(endHookOrient)),
                true, true));

        /// <summary>
        /// The loop is flattened with ToList into a curve list in the loop's own order. The shape
        /// is fixed by the rebarShape input rather than matched from the curves.
        /// </summary>
        public static Rebar CreateFromCurvesAndShape(Document doc, object rebarShape, object rebarBarType, object startRebarHookType, object endRebarHookType,
            object host, object norm, CurveLoopWrapper curveLoopWrapper, object startHookOrient, object endHookOrient) =>
            doc.InTransaction(() => Rebar.CreateFromCurvesAndShape(doc,
                doc.GetElement<RebarShape>(rebarShape, nameof(rebarShape)),
                doc.GetElement<RebarBarType>(rebarBarType, nameof(rebarBarType)),
                doc.GetOptionalElement<RebarHookType>(startRebarHookType, nameof(startRebarHookType)),
                doc.GetOptionalElement<RebarHookType>(endRebarHookType, nameof(endRebarHookType)),
                doc.GetElement<Element>(host, nameof(host)),
                norm.ToDirection(nameof(norm)),
                curveLoopWrapper.Cast<CurveLoopWrapper>(nameof(curveLoopWrapper)).CurveLoop.ToList(),
                startHookOrient.ToEnum<RebarHookOrientation>(nameof(startHookOrient)),
                endHookOrient.ToEnum<RebarHookOrientation>(nameof(endHookOrient))));

        /// <summary>Places the shape with its start at the point given (the node's norm input).</summary>
        public static Rebar CreateFromRebarShape(Document doc, object rebarShape, object rebarBarType, object host, object norm, object xVector, object yVector) =>
            doc.InTransaction(() => Rebar.CreateFromRebarShape(doc,
                doc.GetElement<RebarShape>(rebarShape, nameof(rebarShape)),
                doc.GetElement<RebarBarType>(rebarBarType, nameof(rebarBarType)),
                doc.GetElement<Element>(host, nameof(host)),
                norm.ToPoint(nameof(norm)),
                xVector.ToDirection(nameof(xVector)),
                yVector.ToDirection(nameof(yVector))));

        /// <summary>A free form set, one bar for each loop.</summary>
        public static Rebar CreateFreeForm(Document doc, object rebarBarType, object hostElement, IList<CurveLoopWrapper> curveLoopWrapper) =>
            doc.InTransaction(() => Rebar.CreateFreeForm(doc,
                doc.GetElement<RebarBarType>(rebarBarType, nameof(rebarBarType)),
                doc.GetElement<Element>(hostElement, nameof(hostElement)),
                curveLoopWrapper.Select(w => w.CurveLoop).ToList(),
                out _));

        /// <summary>
        /// A read with no transaction; the returned RebarBendData can then be read or edited
        /// through ServiceRebarBendData.
        /// </summary>
        public static RebarBendData GetBendData(Document doc, object rebar) => Get(doc, rebar).GetBendData();

        /// <summary>
        /// barIndex picks one bar of the set. The three flags and the option go to Revit unchanged,
        /// and each returned curve is converted with ToDynamoCurve in the order Revit gives it.
        /// </summary>
        public static List<DS.Curve> CenterlineCurves(Document doc, object rebar, bool adjustForSelfIntersection, bool suppressHooks, bool suppressBendRadius,
            object multiplanarOption, int barIndex) =>
            Get(doc, rebar).GetCenterlineCurves(adjustForSelfIntersection, suppressHooks, suppressBendRadius,
                multiplanarOption.ToEnum<MultiplanarOption>(nameof(multiplanarOption)), barIndex)
                .Select(c => c.ToDynamoCurve()).ToList();

        /// <summary>
        /// A read with no transaction that can be checked before SetPresentationMode, which calls
        /// Revit's setter without checking first.
        /// </summary>
        public static bool CanApplyPresentationMode(Document doc, object rebar, object view) =>
            Get(doc, rebar).CanApplyPresentationMode(doc.GetElement<View>(view, nameof(view)));

        public static void SetPresentationMode(Document doc, object rebar, object view, object rebarPresentationMode) =>
            doc.InTransaction(() => Get(doc, rebar).SetPresentationMode(doc.GetElement<View>(view, nameof(view)),
                rebarPresentationMode.ToEnum<RebarPresentationMode>(nameof(rebarPresentationMode))));

        public static void ClearPresentationMode(Document doc, object rebar, object view) =>
            doc.InTransaction(() => Get(doc, rebar).ClearPresentationMode(doc.GetElement<View>(view, nameof(view))));

        /// <summary>
        /// The node takes barIndex before view, while Revit's SetBarHiddenStatus takes the view
        /// first, so the order is swapped here.
        /// </summary>
        public static void SetBarHiddenStatus(Document doc, object rebar, int barIndex, object view, bool hide) =>
            doc.InTransaction(() => Get(doc, rebar).SetBarHiddenStatus(doc.GetElement<View>(view, nameof(view)), barIndex, hide));

        /// <summary>
        /// The input must resolve to a View3D, whereas SetUnobscuredInView below accepts any View.
        /// </summary>
        public static void SetSolidInView(Document doc, object rebar, object view3d, bool solid) =>
            doc.InTransaction(() => Get(doc, rebar).SetSolidInView(doc.GetElement<View3D>(view3d, nameof(view3d)), solid));

        public static void SetUnobscuredInView(Document doc, object rebar, object view, bool unobscured) =>
            doc.InTransaction(() => Get(doc, rebar).SetUnobscuredInView(doc.GetElement<View>(view, nameof(view)), unobscured));

        /// <summary>
        /// Getters return Revit's values as they are; each setter pairs with the getter above it
        /// and writes inside a transaction.
        /// </summary>
        public static DistributionType GetDistributionType(Document doc, object rebar) => Get(doc, rebar).DistributionType;

        public static void SetDistributionType(Document doc, object rebar, object distributionType) =>
            doc.InTransaction(() => Get(doc, rebar).DistributionType = distributionType.ToEnum<DistributionType>(nameof(distributionType)));

        public static bool GetIncludeFirstBar(Document doc, object rebar) => Get(doc, rebar).IncludeFirstBar;

        public static void SetIncludeFirstBar(Document doc, object rebar, bool include) =>
            doc.InTransaction(() => Get(doc, rebar).IncludeFirstBar = include);

        public static bool GetIncludeLastBar(Document doc, object rebar) => Get(doc, rebar).IncludeLastBar;

        public static void SetIncludeLastBar(Document doc, object rebar, bool include) =>
            doc.InTransaction(() => Get(doc, rebar).IncludeLastBar = include);

        /// <summary>
        /// Revit's GroupId, which is InvalidElementId when the rebar belongs to no group.
        /// </summary>
        public static ElementId GroupId(Document doc, object rebar) => Get(doc, rebar).GroupId;

        /// <summary>
        /// Revit stores MaxSpacing in feet. The getter converts out with ToMillimetres and the
        /// setter converts in with ToFeet, so callers work in millimetres both ways.
        /// </summary>
        public static double GetMaxSpacing(Document doc, object rebar) => Get(doc, rebar).MaxSpacing.ToMillimetres();

        public static void SetMaxSpacing(Document doc, object rebar, double maxSpacing) =>
            doc.InTransaction(() => Get(doc, rebar).MaxSpacing = maxSpacing.ToFeet());

        /// <summary>
        /// The schedule mark string passes both ways unchanged.
        /// </summary>
        public static string GetScheduleMark(Document doc, object rebar) => Get(doc, rebar).ScheduleMark;

        public static void SetScheduleMark(Document doc, object rebar, string scheduleMark) =>
            doc.InTransaction(() => Get(doc, rebar).ScheduleMark = scheduleMark);
    }
}
