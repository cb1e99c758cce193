using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using CaribouReinforcement.Extensions;
using DS = Autodesk.DesignScript.Geometry;

namespace ServiceReinforcement
{
    /// <summary>Bars in an area or path reinforcement: geometry, hooks, per-view display and
    /// schedule mark. Lengths in mm.</summary>
    public static class ServiceRebarInSystem
    {
        static RebarInSystem Get(Document doc, object rebarInSystem) => doc.GetElement<RebarInSystem>(rebarInSystem, "RebarInSystem");

        /// <summary>The bars of an area or path reinforcement, from its ids.</summary>
        internal static List<RebarInSystem> OfSystem(Document doc, IEnumerable<ElementId> rebarInSystemIds) =>
            rebarInSystemIds.Select(id => (RebarInSystem)doc.GetElement(id)).ToList();

        /// <summary>Shows every bar of a system solid, or not, in the 3D view.</summary>
        internal static void SetSolidInViewForAll(Document doc, IEnumerable<ElementId> rebarInSystemIds, object view3d, bool solid)
        {
            var view = doc.GetElement<View3D>(view3d, nameof(view3d));
            doc.InTransaction(() => OfSystem(doc, rebarInSystemIds).ForEach(bars => bars.SetSolidInView(view, solid)));
        }

        /// <summary>Shows every bar of a system unobscured, or not, in the view.</summary>
        internal static void SetUnobscuredInViewForAll(Document doc, IEnumerable<ElementId> rebarInSystemIds, object view, bool unobscured)
        {
            var dbView = doc.GetElement<View>(view, nameof(view));
            doc.InTransaction(() => OfSystem(doc, rebarInSystemIds).ForEach(bars => bars.SetUnobscuredInView(dbView, unobscured)));
        }

        public static bool DoesBarExistAtPosition(Document doc, object rebarInSystem, int barPosition) =>
            Get(doc, rebarInSystem).DoesBarExistAtPosition(barPosition);

        public static RebarBendData GetBendData(Document doc, object rebarInSystem) => Get(doc, rebarInSystem).GetBendData();

        /// <summary>The centerline of the set's first bar.</summary>
        public static List<DS.Curve> GetCenterlineCurves(Document doc, object rebarInSystem, bool adjustForSelfIntersection, bool suppressHooks,
            bool suppressBendRadius) =>
            Get(doc, rebarInSystem).GetCenterlineCurves(adjustForSelfIntersection, suppressHooks, suppressBendRadius)
                .Select(c => c.ToDynamoCurve()).ToList();

        /// <summary>A line from the origin, along the direction and over the length of the set.</summary>
        public static DS.Curve GetDistributionPath(Document doc, object rebarInSystem) => Get(doc, rebarInSystem).GetDistributionPath().ToDynamoCurve();

        /// <summary>The hook type at the end given (0 start, 1 end); the invalid id where there is no hook.</summary>
        public static ElementId GetHookTypeId(Document doc, object rebarInSystem, int end) => Get(doc, rebarInSystem).GetHookTypeId(end);

        public static void SetPresentationMode(Document doc, object rebarInSystem, object view, object rebarPresentationMode) =>
            doc.InTransaction(() => Get(doc, rebarInSystem).SetPresentationMode(doc.GetElement<View>(view, nameof(view)),
                rebarPresentationMode.ToEnum<RebarPresentationMode>(nameof(rebarPresentationMode))));

        public static void ClearPresentationMode(Document doc, object rebarInSystem, object view) =>
            doc.InTransaction(() => Get(doc, rebarInSystem).ClearPresentationMode(doc.GetElement<View>(view, nameof(view))));

        public static void SetBarHiddenStatus(Document doc, object rebarInSystem, object view, int barIndex, bool hide) =>
            doc.InTransaction(() => Get(doc, rebarInSystem).SetBarHiddenStatus(doc.GetElement<View>(view, nameof(view)), barIndex, hide));

        public static void SetSolidInView(Document doc, object rebarInSystem, object view3d, bool solid) =>
            doc.InTransaction(() => Get(doc, rebarInSystem).SetSolidInView(doc.GetElement<View3D>(view3d, nameof(view3d)), solid));

        public static void SetUnobscuredInView(Document doc, object rebarInSystem, object view, bool unobscured) =>
            doc.InTransaction(() => Get(doc, rebarInSystem).SetUnobscuredInView(doc.GetElement<View>(view, nameof(view)), unobscured));

        public static string GetScheduleMark(Document doc, object rebarInSystem) => Get(doc, rebarInSystem).ScheduleMark;

        public static void SetScheduleMark(Document doc, object rebarInSystem, string scheduleMark) =>
            doc.InTransaction(() => Get(doc, rebarInSystem).ScheduleMark = scheduleMark);
    }
}
