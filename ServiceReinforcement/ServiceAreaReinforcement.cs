/*
 * Gives Dynamo nodes Revit's area reinforcement. Each public method resolves its inputs through
 * the Inputs helpers, runs any change inside the shared node transaction, and converts lengths
 * between millimetres and feet. All three Create overloads funnel into Make, which picks Revit's
 * host-boundary or curve-boundary creation by whether a boundary list came in. Reads and writes on
 * one system go through Get, which accepts the element, its id or its number. The bar-level calls
 * hand the system's rebar-in-system ids on to ServiceRebarInSystem.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using CaribouReinforcement.Extensions;
using DS = Autodesk.DesignScript.Geometry;

namespace ServiceReinforcement
{
    /// <summary>Area reinforcement: creation, boundary, bars, removal, per-view display and cover
    /// offsets. Lengths in mm.</summary>
    public static class ServiceAreaReinforcement
    {
        /// <summary>
        /// A null input resolves to the invalid id and finds no element, so it throws, as does an
        /// element of another class; the message names "AreaReinforcement".
        /// </summary>
        static AreaReinforcement Get(Document doc, object areaReinforcement) =>
            doc.GetElement<AreaReinforcement>(areaReinforcement, "AreaReinforcement");

        /// <summary>
        /// Takes the ids Revit keeps for the system's bars and hands them to
        /// ServiceRebarInSystem.OfSystem.
        /// </summary>
        static List<RebarInSystem> Bars(Document doc, object areaReinforcement) =>
            ServiceRebarInSystem.OfSystem(doc, Get(doc, areaReinforcement).GetRebarInSystemIds());

        /// <summary>On the host's boundary, with the type given.</summary>
        public static AreaReinforcement Create(Document doc, object hostElement, object majorDirection, object areaReinforcementType,
            object rebarBarType, object rebarHookType) =>
            Make(doc, hostElement, null, majorDirection, areaReinforcementType, rebarBarType, rebarHookType);

        /// <summary>On the host's boundary, with the default type.</summary>
        public static AreaReinforcement Create(Document doc, object hostElement, object majorDirection, object rebarBarType, object rebarHookType) =>
            Make(doc, hostElement, null, majorDirection, null, rebarBarType, rebarHookType);

        /// <summary>On the boundary the Dynamo curves draw, with the type given (the default one when none is).</summary>
        public static AreaReinforcement Create(Document doc, object hostElement, IList<DS.Curve> curves, object areaReinforcementType,
            object majorDirection, object rebarBarType, object rebarHookType) =>
            Make(doc, hostElement, curves.ToCurves(nameof(curves)), majorDirection, areaReinforcementType, rebarBarType, rebarHookType);

        /// <summary>On the boundary given, or on the host's when none is.</summary>
        static AreaReinforcement Make(Document doc, object hostElement, IList<Curve> boundary, object majorDirection,
            object areaReinforcementType, object rebarBarType, object rebarHookType)
        {
            // Every input is resolved before the transaction opens, so a wrong or missing input
            // throws before the model is touched. The bar type is required, while a null hook type
            // becomes the invalid id.
            var host = doc.GetElement<Element>(hostElement, nameof(hostElement));
            // The direction keeps its coordinates; unlike points and curves, a vector is not
            // scaled to feet.
            var direction = majorDirection.ToDirection(nameof(majorDirection));
            var barTypeId = doc.GetElement<RebarBarType>(rebarBarType, nameof(rebarBarType)).Id;
            var hookTypeId = doc.GetOptionalElement<RebarHookType>(rebarHookType, nameof(rebarHookType))?.Id ?? ElementId.InvalidElementId;
            return doc.InTransaction(() =>
            {
                // The type is looked up inside the transaction because, when none is given and the
                // document has none of the class, the default type is created here, and that
                // changes the model.
                var typeId = doc.TypeIdOrDefault<AreaReinforcementType>(areaReinforcementType, nameof(areaReinforcementType),
                    AreaReinforcementType.CreateDefaultAreaReinforcementType);
                // A null boundary comes only from the first two Create overloads and selects
                // Revit's creation on the host's own boundary. The third overload always passes a
                // list, which ToCurves built from its Dynamo curves; a null list already threw
                // there.
                return boundary == null
                    ? AreaReinforcement.Create(doc, host, direction, typeId, barTypeId, hookTypeId)
                    : AreaReinforcement.Create(doc, host, boundary, direction, typeId, barTypeId, hookTypeId);
            });
        }

        /// <summary>
        /// Reads each boundary id as an AreaReinforcementCurve and returns its curve as a Dynamo
        /// line, in mm, between its two end points.
        /// </summary>
        public static List<DS.Curve> GetBoundaryCurves(Document doc, object areaReinforcement) =>
            Get(doc, areaReinforcement).GetBoundaryCurveIds()
                .Select(id => ((AreaReinforcementCurve)doc.GetElement(id)).Curve.ToDynamoCurve()).ToList();

        public static List<RebarInSystem> GetRebarInSystem(Document doc, object areaReinforcement) => Bars(doc, areaReinforcement);

        /// <summary>Turns the bars into rebar and deletes the area reinforcement; the new rebar ids.</summary>
        public static IList<ElementId> RemoveAreaReinforcementSystem(Document doc, object areaReinforcement) =>
            doc.InTransaction(() => AreaReinforcement.RemoveAreaReinforcementSystem(doc, Get(doc, areaReinforcement)));

        /// <summary>Shows every bar of the system solid, or not, in the 3D view.</summary>
        public static void SetSolidInView(Document doc, object areaReinforcement, object view3d, bool solid) =>
            ServiceRebarInSystem.SetSolidInViewForAll(doc, Get(doc, areaReinforcement).GetRebarInSystemIds(), view3d, solid);

        /// <summary>Shows every bar of the system unobscured, or not, in the view.</summary>
        public static void SetUnobscuredInView(Document doc, object areaReinforcement, object view, bool unobscured) =>
            ServiceRebarInSystem.SetUnobscuredInViewForAll(doc, Get(doc, areaReinforcement).GetRebarInSystemIds(), view, unobscured);

        /// <summary>
        /// Revit keeps the offset in feet; 0.1 ft reads as 30.48 mm.
        /// </summary>
        public static double AdditionalBottomCoverOffset(Document doc, object areaReinforcement) =>
            Get(doc, areaReinforcement).AdditionalBottomCoverOffset.ToMillimetres();

        /// <summary>
        /// The offset is given in mm: 25 mm is stored as about 0.082 ft. The element is looked up
        /// inside the transaction, so a bad input throws after it opens, and TransactionTaskDone
        /// still runs from the finally block.
        /// </summary>
        public static void AdditionalBottomCoverOffset(Document doc, object areaReinforcement, double offset) =>
            doc.InTransaction(() => Get(doc, areaReinforcement).AdditionalBottomCoverOffset = offset.ToFeet());

        public static double AdditionalTopCoverOffset(Document doc, object areaReinforcement) =>
            Get(doc, areaReinforcement).AdditionalTopCoverOffset.ToMillimetres();

        /// <summary>
        /// Same conversion as the bottom offset, from mm to feet inside the transaction.
        /// </summary>
        public static void AdditionalTopCoverOffset(Document doc, object areaReinforcement, double offset) =>
            doc.InTransaction(() => Get(doc, areaReinforcement).AdditionalTopCoverOffset = offset.ToFeet());
    }
}
