/*
 * Wraps Revit's RebarContainer API for node calls. A container is created on a host, filled with
 * items built from curves, shapes or existing rebar, and then read, emptied or shown per view.
 * Each method resolves the container through the private Get and its other inputs through document
 * lookups and the ToEnum, ToDirection and ToPoint conversions, and makes its changes inside
 * doc.InTransaction. AppendItemFromCurvesAndShape is the one multi-bar path: the private Bars
 * turns its curves input into one curve list per bar, and a normal, shared or per bar, is paired
 * with each list. Reads such as item lists and counts call Revit directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using BLSystemReinforcement.RevitWrappers;
using CaribouReinforcement.Extensions;

namespace ServiceReinforcement
{
    /// <summary>Rebar containers: making them, appending and removing items, per-view display.</summary>
    public static class ServiceRebarContainer
    {
        /// <summary>
        /// Container lookup under the fixed label "RebarContainer".
        /// </summary>
        static RebarContainer Get(Document doc, object rebarContainer) => doc.GetElement<RebarContainer>(rebarContainer, "RebarContainer");

        /// <summary>
        /// Item inputs are cast, not looked up in the document, because a RebarContainerItem is not
        /// an Element.
        /// </summary>
        static RebarContainerItem Item(object rebarContainerItem) => rebarContainerItem.Cast<RebarContainerItem>("RebarContainerItem");

        /// <summary>A container of the document's container type, made by default when it has none.</summary>
        public static RebarContainer Create(Document doc, object hostElementId) =>
            doc.InTransaction(() => Create(doc, hostElementId,
                doc.TypeIdOrDefault<RebarContainerType>(null, "rebarContainerType", RebarContainerType.CreateDefaultRebarContainerType)));

        /// <summary>
        /// The host goes through GetElement and the type through ToElementId. The one-argument
        /// overload calls this one from inside its own InTransaction call, passing the type id it
        /// got from TypeIdOrDefault.
        /// </summary>
        public static RebarContainer Create(Document doc, object hostElementId, object rebarContainerTypeId) =>
            doc.InTransaction(() => RebarContainer.Create(doc,
                doc.GetElement<Element>(hostElementId, nameof(hostElementId)),
                doc.ToElementId(rebarContainerTypeId, nameof(rebarContainerTypeId))));

        /// <summary>
        /// useExistingShapeIfPossible and createNewShape reach Revit as given, whereas
        /// ServiceRebar.CreateFromCurves fixes both to true. The loop is flattened with ToList in
        /// its own order.
        /// </summary>
        public static RebarContainerItem AppendItemFromCurves(Document doc, object rebarContainer, object rebarStyle, object rebarBarType,
            object startRebarHookType, object endRebarHookType, object normal, CurveLoopWrapper curveLoopWrapper,
            object startRebarHookOrientation, object endRebarHookOrientation, bool useExistingShapeIfPossible, bool createNewShape) =>
            doc.InTransaction(() => Get(doc, rebarContainer).AppendItemFromCurves(
                rebarStyle.ToEnum<RebarStyle>(nameof(rebarStyle)),
                doc.GetElement<RebarBarType>(rebarBarType, nameof(rebarBarType)),
                doc.GetOptionalElement<RebarHookType>(startRebarHookType, nameof(startRebarHookType)),
                doc.GetOptionalElement<RebarHookType>(endRebarHookType, nameof(endRebarHookType)),
                normal.ToDirection(nameof(normal)),
                curveLoopWrapper.Cast<CurveLoopWrapper>(nameof(curveLoopWrapper)).CurveLoop.ToList(),
                startRebarHookOrientation.ToEnum<RebarHookOrientation>(nameof(startRebarHookOrientation)),
                endRebarHookOrientation.ToEnum<RebarHookOrientation>(nameof(endRebarHookOrientation)),
                useExistingShapeIfPossible, createNewShape));

        /// <summary>
        /// Appends one item of the shape for each bar the curves give: a curve loop or a curve
        /// collection is one bar, a collection of either one bar each, a single curve one bar. The
        /// normal is one direction for them all, or a normal collection with one for each bar.
        /// Returns the container.
        /// </summary>
        public static RebarContainer AppendItemFromCurvesAndShape(Document doc, object rebarContainer, object rebarShape, object rebarBarType,
            object startRebarHookType, object endRebarHookType, object normal, object curves,
            object startRebarHookOrientation, object endRebarHookOrientation)
        {
            // Every input is resolved before the transaction, so a bad shape, type, orientation,
            // curves or normal input throws before any item is appended.
            var container = Get(doc, rebarContainer);
            var shape = doc.GetElement<RebarShape>(rebarShape, nameof(rebarShape));
            var barType = doc.GetElement<RebarBarType>(rebarBarType, nameof(rebarBarType));
            var startHook = doc.GetOptionalElement<RebarHookType>(startRebarHookType, nameof(startRebarHookType));
            var endHook = doc.GetOptionalElement<RebarHookType>(endRebarHookType, nameof(endRebarHookType));
            var startOrient = startRebarHookOrientation.ToEnum<RebarHookOrientation>(nameof(startRebarHookOrientation));
            var endOrient = endRebarHookOrientation.ToEnum<RebarHookOrientation>(nameof(endRebarHookOrientation));
            // One curve list per bar; see Bars below for how each input form is split.
            var bars = Bars(curves, nameof(curves));
            // A NormalCollection means one normal per bar; any other input is taken as a single
            // direction for all bars.
            var normals = normal is NormalCollection collection ? collection : null;
            // This is checked before the transaction. For example, three loops with two normals
            // throws, naming 3 bars and 2 normals, and appends nothing.
            if (normals != null && normals.Count != bars.Count)
                throw new ArgumentException($"{nameof(normal)}: expected one normal for each of the {bars.Count} bars, got {normals.Count}.", nameof(normal));
            // ToDirection is called only when no collection was given, so it is never asked to
            // convert a NormalCollection.
            var direction = normals == null ? normal.ToDirection(nameof(normal)) : null;
            return doc.InTransaction(() =>
            {
                // All items are appended in one InTransaction call, bar i with normal i or with
                // the shared direction. An empty collection gives zero bars, so the container
                // comes back unchanged.
                for (var i = 0; i < bars.Count; i++)
                    container.AppendItemFromCurvesAndShape(shape, barType, startHook, endHook, normals?[i] ?? direction, bars[i], startOrient, endOrient);
                return container;
            });
        }

        /// <summary>
        /// Patterns are tried in order and the first match wins. A CurveLoopWrapper or a
        /// CurveCollection gives one list, and the two collection types give one list per element.
        /// Anything else is converted with ToCurve into a one-curve bar. For example, a
        /// CurveLoopWrapperCollection of three loops gives three lists.
        /// </summary>
        static List<IList<Curve>> Bars(object curves, string name) => curves switch
        {
            CurveLoopWrapper loop => new List<IList<Curve>> { loop.CurveLoop.ToList() },
            CurveCollection bar => new List<IList<Curve>> { bar.ToList() },
            CurveLoopWrapperCollection loops => loops.Select(l => (IList<Curve>)l.CurveLoop.ToList()).ToList(),
            CurveCollectionCollection bars => bars.Select(b => (IList<Curve>)b.ToList()).ToList(),
            _ => new List<IList<Curve>> { new List<Curve> { curves.ToCurve(name) } },
        };

        /// <summary>
        /// The rebar input must resolve to a Rebar; Revit's AppendItemFromRebar builds the new item
        /// from it.
        /// </summary>
        public static RebarContainerItem AppendItemFromRebar(Document doc, object rebarContainer, object rebar) =>
            doc.InTransaction(() => Get(doc, rebarContainer).AppendItemFromRebar(doc.GetElement<Rebar>(rebar, nameof(rebar))));

        public static RebarContainerItem AppendItemFromRebarShape(Document doc, object rebarContainer, object rebarShape, object rebarBarType,
            object origin, object xVector, object yVector) =>
            doc.InTransaction(() => Get(doc, rebarContainer).AppendItemFromRebarShape(
                doc.GetElement<RebarShape>(rebarShape, nameof(rebarShape)),
                doc.GetElement<RebarBarType>(rebarBarType, nameof(rebarBarType)),
                origin.ToPoint(nameof(origin)),
                xVector.ToDirection(nameof(xVector)),
                yVector.ToDirection(nameof(yVector))));

        /// <summary>
        /// RebarContainer enumerates its items, so ToList collects them into a new list in
        /// container order.
        /// </summary>
        public static List<RebarContainerItem> GetRebarContainerItems(Document doc, object rebarContainer) => Get(doc, rebarContainer).ToList();

        /// <summary>
        /// index is zero-based, the same indexing SetAllItemHiddenStatus uses when it walks the
        /// items.
        /// </summary>
        public static RebarContainerItem GetRebarContainerItem(Document doc, object rebarContainer, int index) => Get(doc, rebarContainer).GetItem(index);

        public static int ItemsCount(Document doc, object rebarContainer) => Get(doc, rebarContainer).ItemsCount;

        /// <summary>
        /// The item is cast from the input and handed to Revit's RemoveItem on the resolved
        /// container.
        /// </summary>
        public static void RemoveItem(Document doc, object rebarContainer, object rebarContainerItem) =>
            doc.InTransaction(() => Get(doc, rebarContainer).RemoveItem(Item(rebarContainerItem)));

        public static void ClearItems(Document doc, object rebarContainer) => doc.InTransaction(() => Get(doc, rebarContainer).ClearItems());

        public static string GetScheduleMark(Document doc, object rebarContainer) => Get(doc, rebarContainer).ScheduleMark;

        public static void SetScheduleMark(Document doc, object rebarContainer, string scheduleMark) =>
            doc.InTransaction(() => Get(doc, rebarContainer).ScheduleMark = scheduleMark);

        /// <summary>
        /// Here itemIndex comes after view, matching Revit's argument order, unlike the node order
        /// in ServiceRebar.SetBarHiddenStatus.
        /// </summary>
        public static void SetItemHiddenStatus(Document doc, object rebarContainer, object view, int itemIndex, bool hide) =>
            doc.InTransaction(() => Get(doc, rebarContainer).SetItemHiddenStatus(doc.GetElement<View>(view, nameof(view)), itemIndex, hide));

        /// <summary>
        /// Container and view are resolved first. Inside one transaction, each index from 0 to
        /// ItemsCount − 1 is set, so four items means calls for 0, 1, 2 and 3, and an empty
        /// container makes none.
        /// </summary>
        public static void SetAllItemHiddenStatus(Document doc, object rebarContainer, object view, bool hide)
        {
            var container = Get(doc, rebarContainer);
            var dbView = doc.GetElement<View>(view, nameof(view));
            doc.InTransaction(() =>
            {
                for (var i = 0; i < container.ItemsCount; i++)
                    container.SetItemHiddenStatus(dbView, i, hide);
            });
        }

        /// <summary>
        /// The view must resolve to a View3D, whereas SetUnobscuredInView below accepts any View.
        /// </summary>
        public static void SetSolidInView(Document doc, object rebarContainer, object view3D, bool solid) =>
            doc.InTransaction(() => Get(doc, rebarContainer).SetSolidInView(doc.GetElement<View3D>(view3D, nameof(view3D)), solid));

        public static void SetUnobscuredInView(Document doc, object rebarContainer, object view, bool unobscured) =>
            doc.InTransaction(() => Get(doc, rebarContainer).SetUnobscuredInView(doc.GetElement<View>(view, nameof(view)), unobscured));
    }
}
