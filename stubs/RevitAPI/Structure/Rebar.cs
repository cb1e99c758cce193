// Stand-in for Revit's RevitAPI.dll: rebar, rebar shapes, bend data and the shape-driven
// accessor. A rebar keeps what it is made with and lays its bars plainly (BarSet); making a bar
// from curves adds or reuses a RebarShape that keeps the curves it was made from.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.Structure
{
    public class RebarShape : Element
    {
        /// <summary>The curves of the bar the shape was made from.</summary>
        internal IList<Curve> Curves { get; private set; }

        public RebarStyle RebarStyle { get; private set; }

        /// <summary>A shape with as many segments, or (when allowed) a new one made from the curves.</summary>
        internal static RebarShape For(Document doc, IList<Curve> curves, RebarStyle style, bool useExistingShapeIfPossible, bool createNewShape)
        {
            if (curves == null || curves.Count == 0)
                throw new ArgumentException("A bar needs at least one curve.", nameof(curves));
            // Reuse picks the first existing shape with the same number of segments, whatever the
            // curves' geometry or style; Revit reuses a shape only when the curves fit that
            // shape's definition.
            var existing = useExistingShapeIfPossible
                ? new FilteredElementCollector(doc).OfClass(typeof(RebarShape)).Cast<RebarShape>().FirstOrDefault(s => s.Curves.Count == curves.Count)
                : null;
            if (existing != null)
                return existing;
            if (!createNewShape)
                throw new InvalidOperationException("No rebar shape matches the curves, and no new shape may be made.");
            var number = new FilteredElementCollector(doc).OfClass(typeof(RebarShape)).Count() + 1;
            return doc.Add(new RebarShape { Curves = curves.ToList(), RebarStyle = style, Name = $"Shape {number:00}" });
        }

        /// <summary>The shape's curves placed at the origin, along the x and y vectors given.</summary>
        internal IList<Curve> Place(XYZ origin, XYZ xVec, XYZ yVec)
        {
            var first = Curves[0].GetEndPoint(0);
            var place = new Transform { Origin = origin, BasisX = xVec.Normalize(), BasisY = yVec.Normalize(), BasisZ = xVec.CrossProduct(yVec).Normalize() };
            var toOrigin = Transform.CreateTranslation(first.Negate());
            return Curves.Select(c => c.CreateTransformed(toOrigin).CreateTransformed(place)).ToList();
        }
    }

    public class RebarBendData
    {
        public RebarBendData()
        {
        }

        /// <summary>The bar diameter and standard bend radius of the bar type, the hook angles of the
        /// hook types, and hook lengths of their multiplier times the bar diameter.</summary>
        public RebarBendData(RebarBarType barType, RebarHookType hookType0, RebarHookType hookType1,
            RebarStyle style, RebarHookOrientation hookOrient0, RebarHookOrientation hookOrient1)
        {
            BarNominalDiameter = barType?.BarNominalDiameter ?? 0;
            BendRadius = (barType?.StandardBendDiameter ?? 0) / 2;
            HookAngle0 = HookAngle(hookType0);
            HookAngle1 = HookAngle(hookType1);
            HookLength0 = (hookType0?.StraightLineMultiplier ?? 0) * BarNominalDiameter;
            HookLength1 = (hookType1?.StraightLineMultiplier ?? 0) * BarNominalDiameter;
            HookOrient0 = hookOrient0;
            HookOrient1 = hookOrient1;
        }

        static int HookAngle(RebarHookType hookType) =>
            hookType == null ? 0 : (int)Math.Round(hookType.HookAngle * 180 / Math.PI);

        public double BarNominalDiameter { get; set; }
        public double BendRadius { get; set; }
        /// <summary>The hook angles, in whole degrees.</summary>
        public int HookAngle0 { get; set; }
        public int HookAngle1 { get; set; }
        public double HookBendRadius { get; set; }
        public double HookLength0 { get; set; }
        public double HookLength1 { get; set; }
        public RebarHookOrientation HookOrient0 { get; set; } = RebarHookOrientation.Left;
        public RebarHookOrientation HookOrient1 { get; set; } = RebarHookOrientation.Left;
    }

    /// <summary>
    /// Only Success is defined in this stub, while Revit's enum also has failure results.
    /// </summary>
    public enum RebarFreeFormValidationResult { Success = 0 }

    public class Rebar : Element
    {
        internal BarSet Bars { get; private set; }
        ElementId hostId;
        ElementId shapeId = ElementId.InvalidElementId;

        static Rebar Add(Document doc, RebarBarType barType, Element host, BarSet bars, RebarShape shape)
        {
            Floor.Host(host, nameof(host));
            return doc.Add(new Rebar { Bars = bars, hostId = host.Id, shapeId = shape?.Id ?? ElementId.InvalidElementId, Name = barType.Name });
        }

        /// <summary>A rebar that takes over bars another element laid (a system's, when it is removed).</summary>
        internal static Rebar FromBars(BarSet bars, Element host, RebarShape shape) =>
            Add(bars.Document, (RebarBarType)bars.Document.GetElement(bars.BarTypeId), host, bars, shape);



        public static Rebar CreateFromCurves(Document doc, RebarStyle style, RebarBarType barType, RebarHookType startHook, RebarHookType endHook,
            Element host, XYZ norm, IList<Curve> curves, RebarHookOrientation startHookOrient, RebarHookOrientation endHookOrient,
            bool useExistingShapeIfPossible, bool createNewShape)
        {
            Floor.Host(host, nameof(host));
            var shape = RebarShape.For(doc, curves, style, useExistingShapeIfPossible, createNewShape);
            return Add(doc, barType, host, BarSet.Hooked(doc, style, barType, startHook, endHook, norm, curves, startHookOrient, endHookOrient), shape);
        }

        public static Rebar CreateFromCurvesAndShape(Document doc, RebarShape rebarShape, RebarBarType barType, RebarHookType startHook, RebarHookType endHook,
            Element host, XYZ norm, IList<Curve> curves, RebarHookOrientation startHookOrient, RebarHookOrientation endHookOrient)
        {
            // Only the segment count is checked against the shape here; Revit also requires the
            // curves to fit the shape's definition.
            if (curves.Count != rebarShape.Curves.Count)
                throw new ArgumentException($"The shape has {rebarShape.Curves.Count} segments, the curves {curves.Count}.", nameof(curves));
            return Add(doc, barType, host, BarSet.Hooked(doc, rebarShape.RebarStyle, barType, startHook, endHook, norm, curves, startHookOrient, endHookOrient), rebarShape);
        }

        public static Rebar CreateFromRebarShape(Document doc, RebarShape rebarShape, RebarBarType barType, Element host, XYZ origin, XYZ xVec, XYZ yVec)
        {
            var bars = new BarSet(doc, barType.Id, rebarShape.Place(origin, xVec, yVec), xVec.CrossProduct(yVec).Normalize()) { Style = rebarShape.RebarStyle };
            return Add(doc, barType, host, bars, rebarShape);
        }

        /// <summary>A set of one bar for each loop, each bar taking its loop's curves.</summary>
        public static Rebar CreateFreeForm(Document doc, RebarBarType barType, Element host, IList<CurveLoop> curves, out RebarFreeFormValidationResult error)
        {
            var bars = curves.Select(loop => (IList<Curve>)loop.ToList()).ToList();
            if (bars.Count == 0 || bars.Any(b => b.Count == 0))
                throw new ArgumentException("Each bar needs at least one curve.", nameof(curves));
            // The loops are never validated, so the result is always Success, unlike Revit, which
            // checks the curves and can report a failure.
            error = RebarFreeFormValidationResult.Success;
            return Add(doc, barType, host, new BarSet(doc, barType.Id, bars[0], XYZ.BasisZ) { FreeFormBars = bars }, null);
        }

        public ElementId GetHostId() => hostId;
        public ElementId GetShapeId() => shapeId;
        public bool IsRebarShapeDriven() => Bars.FreeFormBars == null;
        public bool IsRebarFreeForm() => Bars.FreeFormBars != null;

        public RebarShapeDrivenAccessor GetShapeDrivenAccessor() => IsRebarShapeDriven()
            ? new RebarShapeDrivenAccessor(Bars)
            : throw new InvalidOperationException("The rebar is free form, not shape driven.");

        public RebarBendData GetBendData() => Bars.GetBendData();

        /// <summary>The centerline of the bar at the index; the stand-in draws no hooks or bend
        /// fillets, so the flags and the multiplanar option leave the straight segments as they are.</summary>
        public IList<Curve> GetCenterlineCurves(bool adjustForSelfIntersection, bool suppressHooks, bool suppressBendRadius,
            MultiplanarOption multiplanarOption, int barPositionIndex) => Bars.GetBarCurves(barPositionIndex);

        public int NumberOfBarPositions => Bars.BarCount;
        public RebarLayoutRule LayoutRule => Bars.LayoutRule;
        public bool DoesBarExistAtPosition(int barPosition) => Bars.DoesBarExistAtPosition(barPosition);

        public DistributionType DistributionType { get => Bars.DistributionType; set => Bars.DistributionType = value; }
        public bool IncludeFirstBar { get => Bars.IncludeFirstBar; set => Bars.IncludeFirstBar = value; }
        public bool IncludeLastBar { get => Bars.IncludeLastBar; set => Bars.IncludeLastBar = value; }
        /// <summary>The maximum spacing, in feet; setting it lays the set out by that rule.</summary>
        public double MaxSpacing { get => Bars.MaxSpacing; set => Bars.SetMaxSpacing(value); }
        public string ScheduleMark { get => Bars.ScheduleMark; set => Bars.ScheduleMark = value; }

        public bool CanApplyPresentationMode(View dBView) => Bars.Display.CanApplyPresentationMode(dBView);
        public void SetPresentationMode(View dBView, RebarPresentationMode presentationMode) => Bars.Display.SetPresentationMode(dBView, presentationMode);
        public RebarPresentationMode GetPresentationMode(View dBView) => Bars.Display.GetPresentationMode(dBView);
        public void ClearPresentationMode(View dBView) => Bars.Display.ClearPresentationMode(dBView);

        public void SetBarHiddenStatus(View view, int barIndex, bool hide) => Bars.SetBarHiddenStatus(view, barIndex, hide);

        public bool IsBarHidden(View view, int barIndex) => Bars.Display.IsBarHidden(view, barIndex);
        public void SetSolidInView(View3D view, bool solid) => Bars.Display.SetSolidInView(view, solid);
        public bool IsSolidInView(View3D view) => Bars.Display.IsSolidInView(view);
        public void SetUnobscuredInView(View view, bool unobscured) => Bars.Display.SetUnobscuredInView(view, unobscured);
        public bool IsUnobscuredInView(View view) => Bars.Display.IsUnobscuredInView(view);
    }

    public class RebarShapeDrivenAccessor
    {
        readonly BarSet bars;

        internal RebarShapeDrivenAccessor(BarSet bars)
        {
            this.bars = bars;
        }

        public IList<Curve> ComputeDrivingCurves() => bars.DrivingCurves.ToList();

        public Line GetDistributionPath() => bars.GetDistributionPath();

        public void SetLayoutAsFixedNumber(int numberOfBarPositions, double arrayLength, bool barsOnNormalSide, bool includeFirstBar, bool includeLastBar) =>
            bars.SetLayoutAsFixedNumber(numberOfBarPositions, arrayLength, barsOnNormalSide, includeFirstBar, includeLastBar);

        public void SetLayoutAsMaximumSpacing(double spacing, double arrayLength, bool barsOnNormalSide, bool includeFirstBar, bool includeLastBar) =>
            bars.SetLayoutAsMaximumSpacing(spacing, arrayLength, barsOnNormalSide, includeFirstBar, includeLastBar);

        public void SetLayoutAsMinimumClearSpacing(double spacing, double arrayLength, bool barsOnNormalSide, bool includeFirstBar, bool includeLastBar) =>
            bars.SetLayoutAsMinimumClearSpacing(spacing, arrayLength, barsOnNormalSide, includeFirstBar, includeLastBar);

        public void SetLayoutAsNumberWithSpacing(int numberOfBarPositions, double spacing, bool barsOnNormalSide, bool includeFirstBar, bool includeLastBar) =>
            bars.SetLayoutAsNumberWithSpacing(numberOfBarPositions, spacing, barsOnNormalSide, includeFirstBar, includeLastBar);

        public void SetLayoutAsSingle() => bars.SetLayoutAsSingle();
    }
}
