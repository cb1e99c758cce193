// Stand-in for Revit's RevitAPI.dll: rebar containers, their type and their items. An item is a
// set of bars of its own (BarSet), laid and shown as a rebar's are; the container keeps its items
// in order and which of them each view hides.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.Structure
{
    public class RebarContainerType : ElementType
    {
        public static ElementId CreateDefaultRebarContainerType(Document aDoc) =>
            aDoc.Add(new RebarContainerType { Name = "Rebar Container" }).Id;
    }

    public class RebarContainer : Element, IEnumerable<RebarContainerItem>
    {
        readonly List<RebarContainerItem> items = new List<RebarContainerItem>();
        readonly HashSet<(ElementId View, RebarContainerItem Item)> hidden = new HashSet<(ElementId, RebarContainerItem)>();
        readonly ViewDisplay display = new ViewDisplay();

        /// <summary>
        /// Floor.Host lets only a Floor through and throws ArgumentException for any other element,
        /// while Revit also accepts other rebar hosts such as structural walls and beams.
        /// </summary>
        public static RebarContainer Create(Document aDoc, Element hostElement, ElementId rebarContainerTypeId)
        {
            Floor.Host(hostElement, nameof(hostElement));
            aDoc.Require<RebarContainerType>(rebarContainerTypeId, nameof(rebarContainerTypeId));
            return aDoc.Add(new RebarContainer { TypeId = rebarContainerTypeId, Name = "Rebar Container" });
        }

        public int ItemsCount => items.Count;

        public string ScheduleMark { get; set; } = "";

        RebarContainerItem Append(BarSet bars)
        {
            var item = new RebarContainerItem(bars);
            items.Add(item);
            return item;
        }


        public RebarContainerItem AppendItemFromCurves(RebarStyle style, RebarBarType barType, RebarHookType startHook, RebarHookType endHook,
            XYZ normal, IList<Curve> curves, RebarHookOrientation startHookOrient, RebarHookOrientation endHookOrient,
            bool useExistingShapeIfPossible, bool createNewShape)
        {
            RebarShape.For(Document, curves, style, useExistingShapeIfPossible, createNewShape);
            return Append(BarSet.Hooked(Document, style, barType, startHook, endHook, normal, curves, startHookOrient, endHookOrient));
        }

        public RebarContainerItem AppendItemFromCurvesAndShape(RebarShape rebarShape, RebarBarType barType, RebarHookType startHook, RebarHookType endHook,
            XYZ normal, IList<Curve> curves, RebarHookOrientation startHookOrient, RebarHookOrientation endHookOrient)
        {
            if (curves.Count != rebarShape.Curves.Count)
                throw new ArgumentException($"The shape has {rebarShape.Curves.Count} segments, the curves {curves.Count}.", nameof(curves));
            return Append(BarSet.Hooked(Document, rebarShape.RebarStyle, barType, startHook, endHook, normal, curves, startHookOrient, endHookOrient));
        }

        /// <summary>An item laid and hooked as the rebar is; the rebar stays as it is.</summary>
        public RebarContainerItem AppendItemFromRebar(Rebar rebar)
        {
            if (!rebar.IsRebarShapeDriven())
                throw new ArgumentException("The rebar is not shape driven.", nameof(rebar));
            return Append(rebar.Bars.Copy());
        }

        public RebarContainerItem AppendItemFromRebarShape(RebarShape rebarShape, RebarBarType barType, XYZ origin, XYZ xVec, XYZ yVec)
        {
            return Append(new BarSet(Document, barType.Id, rebarShape.Place(origin, xVec, yVec), xVec.CrossProduct(yVec).Normalize()) { Style = rebarShape.RebarStyle });
        }

        public RebarContainerItem GetItem(int itemIndex) => items[CheckIndex(itemIndex)];

        public void RemoveItem(RebarContainerItem item)
        {
            if (!items.Remove(item))
                throw new ArgumentException("The item is not in this container.", nameof(item));
            hidden.RemoveWhere(h => h.Item == item);
        }

        public void ClearItems()
        {
            items.Clear();
            hidden.Clear();
        }

        public void SetItemHiddenStatus(View view, int itemIndex, bool hide)
        {
            var key = (view.Id, items[CheckIndex(itemIndex)]);
            if (hide)
                hidden.Add(key);
            else
                hidden.Remove(key);
        }

        public bool IsItemHidden(View view, int itemIndex) => hidden.Contains((view.Id, items[CheckIndex(itemIndex)]));

        int CheckIndex(int itemIndex) => itemIndex >= 0 && itemIndex < items.Count
            ? itemIndex
            : throw new ArgumentException($"The item index must be from 0 to {items.Count - 1}.", nameof(itemIndex));

        public void SetSolidInView(View3D view, bool solid) => display.SetSolidInView(view, solid);
        public bool IsSolidInView(View3D view) => display.IsSolidInView(view);
        public void SetUnobscuredInView(View view, bool unobscured) => display.SetUnobscuredInView(view, unobscured);
        public bool IsUnobscuredInView(View view) => display.IsUnobscuredInView(view);

        public IEnumerator<RebarContainerItem> GetEnumerator() => items.ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class RebarContainerItem
    {
        readonly BarSet bars;

        internal RebarContainerItem(BarSet bars)
        {
            this.bars = bars;
        }

        public bool CanUseHookType(ElementId proposedHookId) =>
            proposedHookId == ElementId.InvalidElementId || bars.Document.GetElement(proposedHookId) is RebarHookType;

        public ElementId GetHookTypeId(int end) => bars.HookTypeIds[end];
        public RebarHookOrientation GetHookOrientation(int end) => bars.HookOrientations[end];
        public RebarBendData GetBendData() => bars.GetBendData();

        public IList<Curve> ComputeDrivingCurves() => bars.DrivingCurves.ToList();
        public Line GetDistributionPath() => bars.GetDistributionPath();

        /// <summary>The first bar's centerline; the stand-in draws no hooks or bend fillets.</summary>
        public IList<Curve> GetCenterlineCurves(bool adjustForSelfIntersection, bool suppressHooks, bool suppressBendRadius) =>
            bars.GetBarCurves(0);

        /// <summary>
        /// Like the overload above, this ignores every flag and the multiplanar option too, and
        /// returns the first bar's straight centerline; in Revit the flags can leave out hooks and
        /// bend fillets, and the option decides whether out-of-plane segments are included.
        /// </summary>
        public IList<Curve> GetCenterlineCurves(bool adjustForSelfIntersection, bool suppressHooks, bool suppressBendRadius,
            MultiplanarOption multiplanarOption) => bars.GetBarCurves(0);

        public int NumberOfBarPositions => bars.BarCount;
        public bool DoesBarExistAtPosition(int barPosition) => bars.DoesBarExistAtPosition(barPosition);

        public void SetLayoutAsSingle() => bars.SetLayoutAsSingle();
        public void SetLayoutAsFixedNumber(int numberOfBarPositions, double arrayLength, bool barsOnNormalSide, bool includeFirstBar, bool includeLastBar) =>
            bars.SetLayoutAsFixedNumber(numberOfBarPositions, arrayLength, barsOnNormalSide, includeFirstBar, includeLastBar);
        public void SetLayoutAsMaximumSpacing(double spacing, double arrayLength, bool barsOnNormalSide, bool includeFirstBar, bool includeLastBar) =>
            bars.SetLayoutAsMaximumSpacing(spacing, arrayLength, barsOnNormalSide, includeFirstBar, includeLastBar);
        public void SetLayoutAsNumberWithSpacing(int numberOfBarPositions, double spacing, bool barsOnNormalSide, bool includeFirstBar, bool includeLastBar) =>
            bars.SetLayoutAsNumberWithSpacing(numberOfBarPositions, spacing, barsOnNormalSide, includeFirstBar, includeLastBar);

        public RebarLayoutRule LayoutRule => bars.LayoutRule;

        /// <summary>The maximum spacing, in feet; setting it lays the item out by that rule.</summary>
        public double MaxSpacing { get => bars.MaxSpacing; set => bars.SetMaxSpacing(value); }

        /// <summary>Spiral and multiplanar values, kept as given (lengths in feet).</summary>
        public double Pitch { get; set; }
        public double MultiplanarDepth { get; set; }
        public int TopFinishingTurns { get; set; }

        public bool CanApplyPresentationMode(View dBView) => bars.Display.CanApplyPresentationMode(dBView);
        public void SetPresentationMode(View dBView, RebarPresentationMode presentationMode) => bars.Display.SetPresentationMode(dBView, presentationMode);
        public RebarPresentationMode GetPresentationMode(View dBView) => bars.Display.GetPresentationMode(dBView);
        public void ClearPresentationMode(View dBView) => bars.Display.ClearPresentationMode(dBView);

        public void SetBarHiddenStatus(View view, int barIndex, bool hide) => bars.SetBarHiddenStatus(view, barIndex, hide);

        public bool IsBarHidden(View view, int barIndex) => bars.Display.IsBarHidden(view, barIndex);
    }
}
