/*
 * Wraps Revit's PathReinforcement API for node calls that pass elements as plain objects. Each
 * public method first resolves its input through Get or the other document lookups, then either
 * reads a value directly or makes its change inside doc.InTransaction. The private helpers Get,
 * Bars and HookId are shared by the public methods. Bars and the display methods hand the system's
 * RebarInSystem ids on to ServiceRebarInSystem. Lengths go out through ToMillimetres and come in
 * through ToFeet.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using CaribouReinforcement.Extensions;
using DS = Autodesk.DesignScript.Geometry;

namespace ServiceReinforcement
{
    /// <summary>Path reinforcement: creation, curves, bars, removal, per-view display, offset and
    /// bar shapes. Lengths in mm.</summary>
    public static class ServicePathReinforcement
    {
        /// <summary>
        /// Resolves the input under the fixed label "PathReinforcement", whereas the public inputs
        /// pass their own parameter name through nameof.
        /// </summary>
        static PathReinforcement Get(Document doc, object pathReinforcement) =>
            doc.GetElement<PathReinforcement>(pathReinforcement, "PathReinforcement");

        static List<RebarInSystem> Bars(Document doc, object pathReinforcement) =>
            ServiceRebarInSystem.OfSystem(doc, Get(doc, pathReinforcement).GetRebarInSystemIds());

        /// <summary>
        /// A null result from GetOptionalElement becomes InvalidElementId, so an omitted hook type
        /// reaches PathReinforcement.Create as an invalid id rather than as null.
        /// </summary>
        static ElementId HookId(Document doc, object hookType, string name) =>
            doc.GetOptionalElement<RebarHookType>(hookType, name)?.Id ?? ElementId.InvalidElementId;

        /// <summary>Along the Dynamo or Revit curves; flip puts the bars on the path's other side.</summary>
        public static PathReinforcement Create(Document doc, object hostElement, IList<object> curves, bool flip, object pathReinforcementType,
            object rebarBarType, object startRebarHookType, object endRebarHookType)
        {
            // Host, curves, bar type and hooks are resolved before InTransaction is entered, so a
            // bad one throws before any transaction starts. Only the type lookup runs inside the
            // lambda, so a default type made by CreateDefaultPathReinforcementType is made within
            // the same call as the path reinforcement.
            var host = doc.GetElement<Element>(hostElement, nameof(hostElement));
            var path = curves.ToCurves(nameof(curves));
            var barTypeId = doc.GetElement<RebarBarType>(rebarBarType, nameof(rebarBarType)).Id;
            var startHookId = HookId(doc, startRebarHookType, nameof(startRebarHookType));
            var endHookId = HookId(doc, endRebarHookType, nameof(endRebarHookType));
            return doc.InTransaction(() => PathReinforcement.Create(doc, host, path, flip,
                doc.TypeIdOrDefault<PathReinforcementType>(pathReinforcementType, nameof(pathReinforcementType), PathReinforcementType.CreateDefaultPathReinforcementType),
                barTypeId, startHookId, endHookId));
        }

        /// <summary>
        /// Each curve id is looked up and cast straight to ModelCurve, so an id of any other
        /// element type throws InvalidCastException. The geometry is converted with ToDynamoCurve
        /// in id order.
        /// </summary>
        public static List<DS.Curve> GetCurves(Document doc, object pathReinforcement) =>
            Get(doc, pathReinforcement).GetCurveElementIds()
                .Select(id => ((ModelCurve)doc.GetElement(id)).GeometryCurve.ToDynamoCurve()).ToList();

        public static List<RebarInSystem> GetRebarInSystem(Document doc, object pathReinforcement) => Bars(doc, pathReinforcement);

        /// <summary>Turns the bars into rebar and deletes the path reinforcement; the new rebar ids.</summary>
        public static IList<ElementId> RemovePathReinforcementSystem(Document doc, object pathReinforcement) =>
            doc.InTransaction(() => PathReinforcement.RemovePathReinforcementSystem(doc, Get(doc, pathReinforcement)));

        /// <summary>Shows every bar of the system solid, or not, in the 3D view.</summary>
        public static void SetSolidInView(Document doc, object pathReinforcement, object view3d, bool solid) =>
            ServiceRebarInSystem.SetSolidInViewForAll(doc, Get(doc, pathReinforcement).GetRebarInSystemIds(), view3d, solid);

        /// <summary>Shows every bar of the system unobscured, or not, in the view.</summary>
        public static void SetUnobscuredInView(Document doc, object pathReinforcement, object view, bool unobscured) =>
            ServiceRebarInSystem.SetUnobscuredInViewForAll(doc, Get(doc, pathReinforcement).GetRebarInSystemIds(), view, unobscured);

        /// <summary>Clears the presentation mode of every bar of the system in the view.</summary>
        public static void ClearPresentationMode(Document doc, object pathReinforcement, object view)
        {
            // The view is resolved before the transaction and the bars inside it. Each
            // RebarInSystem then clears its own mode for that view; a system with no bars still
            // calls InTransaction, with nothing to clear.
            var dbView = doc.GetElement<View>(view, nameof(view));
            doc.InTransaction(() => Bars(doc, pathReinforcement).ForEach(bars => bars.ClearPresentationMode(dbView)));
        }

        /// <summary>
        /// The getter and setter share a name and differ by the offset argument. The getter
        /// converts the stored value with ToMillimetres, and the setter converts millimetres with
        /// ToFeet before assigning inside a transaction.
        /// </summary>
        public static double AdditionalOffset(Document doc, object pathReinforcement) =>
            Get(doc, pathReinforcement).AdditionalOffset.ToMillimetres();

        public static void AdditionalOffset(Document doc, object pathReinforcement, double offset) =>
            doc.InTransaction(() => Get(doc, pathReinforcement).AdditionalOffset = offset.ToFeet());

        /// <summary>
        /// The as cast yields null instead of throwing when the id doesn't resolve to a RebarShape.
        /// </summary>
        public static RebarShape PrimaryBarShape(Document doc, object pathReinforcement) =>
            doc.GetElement(Get(doc, pathReinforcement).PrimaryBarShapeId) as RebarShape;

        /// <summary>
        /// The shape input must resolve to a RebarShape. The lookup runs inside the lambda, so a
        /// failure throws within the InTransaction call before any id is assigned.
        /// </summary>
        public static void PrimaryBarShape(Document doc, object pathReinforcement, object shape) =>
            doc.InTransaction(() => Get(doc, pathReinforcement).PrimaryBarShapeId = doc.GetElement<RebarShape>(shape, nameof(shape)).Id);

        /// <summary>The alternating bars' shape, or null while none is set.</summary>
        public static RebarShape AlternatingBarShape(Document doc, object pathReinforcement) =>
            doc.GetElement(Get(doc, pathReinforcement).AlternatingBarShapeId) as RebarShape;

        /// <summary>
        /// Same pattern as the primary shape setter, but it writes AlternatingBarShapeId.
        /// </summary>
        public static void AlternatingBarShape(Document doc, object pathReinforcement, object shape) =>
            doc.InTransaction(() => Get(doc, pathReinforcement).AlternatingBarShapeId = doc.GetElement<RebarShape>(shape, nameof(shape)).Id);
    }
}
