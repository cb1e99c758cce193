// Stand-in for what Revit works out for a set of bars (a rebar, a container item, bars in a
// system): where its bars lie by its layout rule, its bend data, and what each view shows of
// it. Internal to the stand-in; the public classes forward to it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.Structure
{
    internal class BarSet
    {
        public BarSet(Document document, ElementId barTypeId, IList<Curve> drivingCurves, XYZ normal)
        {
            Document = document;
            BarTypeId = barTypeId;
            DrivingCurves = drivingCurves.ToList();
            Normal = normal;
        }

        /// <summary>A set from curves, with its style, hooks and hook orientations.</summary>
        public static BarSet Hooked(Document doc, RebarStyle style, RebarBarType barType, RebarHookType startHook, RebarHookType endHook,
            XYZ normal, IList<Curve> curves, RebarHookOrientation startHookOrient, RebarHookOrientation endHookOrient)
        {
            var bars = new BarSet(doc, barType.Id, curves, normal) { Style = style };
            bars.HookTypeIds[0] = startHook?.Id ?? ElementId.InvalidElementId;
            bars.HookTypeIds[1] = endHook?.Id ?? ElementId.InvalidElementId;
            bars.HookOrientations[0] = startHookOrient;
            bars.HookOrientations[1] = endHookOrient;
            return bars;
        }

        public Document Document { get; }
        public ElementId BarTypeId { get; set; }
        public RebarStyle Style { get; set; }
        public ElementId[] HookTypeIds { get; private set; } = { ElementId.InvalidElementId, ElementId.InvalidElementId };
        public RebarHookOrientation[] HookOrientations { get; private set; } = { RebarHookOrientation.Left, RebarHookOrientation.Left };

        /// <summary>The curves of the first bar; the others are these moved along the normal.</summary>
        public IList<Curve> DrivingCurves { get; }
        public XYZ Normal { get; }

        /// <summary>Free form sets give each bar its own curves and have no layout.</summary>
        public IList<IList<Curve>> FreeFormBars { get; set; }

        public RebarLayoutRule LayoutRule { get; private set; } = RebarLayoutRule.Single;
        public int NumberOfBarPositions { get; private set; } = 1;
        public double Spacing { get; private set; }
        public double MaxSpacing { get; private set; }
        public double ArrayLength { get; private set; }
        public bool BarsOnNormalSide { get; private set; } = true;
        public bool IncludeFirstBar { get; set; } = true;
        public bool IncludeLastBar { get; set; } = true;
        public DistributionType DistributionType { get; set; } = DistributionType.Uniform;
        public string ScheduleMark { get; set; } = "";

        RebarBarType BarType => Document.GetElement(BarTypeId) as RebarBarType;

        /// <summary>A set of its own, laid and hooked as this one, shown as new in every view.</summary>
        public BarSet Copy()
        {
            var copy = (BarSet)MemberwiseClone();
            copy.HookTypeIds = (ElementId[])HookTypeIds.Clone();
            copy.HookOrientations = (RebarHookOrientation[])HookOrientations.Clone();
            copy.Display = new ViewDisplay();
            return copy;
        }

        public RebarBendData GetBendData() => new RebarBendData(BarType,
            Document.GetElement(HookTypeIds[0]) as RebarHookType, Document.GetElement(HookTypeIds[1]) as RebarHookType,
            Style, HookOrientations[0], HookOrientations[1]);

        public void SetLayoutAsSingle() => Lay(RebarLayoutRule.Single, 1, 0, 0, true, true, true);

        public void SetLayoutAsFixedNumber(int numberOfBarPositions, double arrayLength, bool barsOnNormalSide, bool includeFirstBar, bool includeLastBar)
        {
            if (numberOfBarPositions < 1)
                throw new ArgumentOutOfRangeException(nameof(numberOfBarPositions), "A set has at least one bar position.");
            var spacing = numberOfBarPositions > 1 ? arrayLength / (numberOfBarPositions - 1) : 0;
            Lay(RebarLayoutRule.FixedNumber, numberOfBarPositions, spacing, arrayLength, barsOnNormalSide, includeFirstBar, includeLastBar);
        }

        /// <summary>As few bars as keep the spacing at most the one given.</summary>
        public void SetLayoutAsMaximumSpacing(double spacing, double arrayLength, bool barsOnNormalSide, bool includeFirstBar, bool includeLastBar)
        {
            RequirePositive(spacing);
            var count = (int)Math.Ceiling(arrayLength / spacing - 1e-9) + 1;
            Lay(RebarLayoutRule.MaximumSpacing, count, count > 1 ? arrayLength / (count - 1) : 0, arrayLength, barsOnNormalSide, includeFirstBar, includeLastBar);
            MaxSpacing = spacing;
        }

        /// <summary>As many bars as keep the clear space between them at least the one given.</summary>
        public void SetLayoutAsMinimumClearSpacing(double spacing, double arrayLength, bool barsOnNormalSide, bool includeFirstBar, bool includeLastBar)
        {
            var pitch = spacing + (BarType?.BarNominalDiameter ?? 0);
            RequirePositive(pitch);
            var count = (int)Math.Floor(arrayLength / pitch + 1e-9) + 1;
            Lay(RebarLayoutRule.MinimumClearSpacing, count, count > 1 ? arrayLength / (count - 1) : 0, arrayLength, barsOnNormalSide, includeFirstBar, includeLastBar);
        }

        public void SetLayoutAsNumberWithSpacing(int numberOfBarPositions, double spacing, bool barsOnNormalSide, bool includeFirstBar, bool includeLastBar)
        {
            if (numberOfBarPositions < 1)
                throw new ArgumentOutOfRangeException(nameof(numberOfBarPositions), "A set has at least one bar position.");
            Lay(RebarLayoutRule.NumberWithSpacing, numberOfBarPositions, spacing, spacing * (numberOfBarPositions - 1), barsOnNormalSide, includeFirstBar, includeLastBar);
        }

        /// <summary>Sets the maximum spacing of the set, laying it out again by that rule.</summary>
        public void SetMaxSpacing(double spacing) =>
            SetLayoutAsMaximumSpacing(spacing, ArrayLength, BarsOnNormalSide, IncludeFirstBar, IncludeLastBar);

        void Lay(RebarLayoutRule rule, int count, double spacing, double arrayLength, bool barsOnNormalSide, bool includeFirstBar, bool includeLastBar)
        {
            if (FreeFormBars != null)
                throw new InvalidOperationException("A free form set has no layout rule.");
            LayoutRule = rule;
            NumberOfBarPositions = count;
            Spacing = MaxSpacing = spacing;
            ArrayLength = arrayLength;
            BarsOnNormalSide = barsOnNormalSide;
            IncludeFirstBar = includeFirstBar;
            IncludeLastBar = includeLastBar;
        }

        static void RequirePositive(double spacing)
        {
            if (spacing <= 0)
                throw new ArgumentOutOfRangeException(nameof(spacing), "The spacing must be positive.");
        }

        XYZ Direction => (BarsOnNormalSide ? Normal : Normal.Negate()).Normalize();

        public int BarCount => FreeFormBars?.Count ?? NumberOfBarPositions;

        public bool DoesBarExistAtPosition(int barPosition) =>
            barPosition >= 0 && barPosition < BarCount
            && (barPosition != 0 || IncludeFirstBar) && (barPosition != BarCount - 1 || IncludeLastBar);

        /// <summary>The centerline of bar i: the driving curves moved i spacings along the normal.</summary>
        public IList<Curve> GetBarCurves(int barPosition)
        {
            if (barPosition < 0 || barPosition >= BarCount)
                throw new ArgumentOutOfRangeException(nameof(barPosition), $"The set has {BarCount} bar positions.");
            if (FreeFormBars != null)
                return FreeFormBars[barPosition].ToList();
            var move = Transform.CreateTranslation(Direction * (Spacing * barPosition));
            return DrivingCurves.Select(c => c.CreateTransformed(move)).ToList();
        }

        /// <summary>As Revit gives it: a line from the origin along the set's direction, as long as the set.</summary>
        public Line GetDistributionPath() => Line.CreateBound(XYZ.Zero, Direction * ArrayLength);

        public ViewDisplay Display { get; private set; } = new ViewDisplay();

        public void SetBarHiddenStatus(View view, int barIndex, bool hide)
        {
            if (barIndex < 0 || barIndex >= BarCount)
                throw new ArgumentOutOfRangeException(nameof(barIndex), $"The set has {BarCount} bars.");
            Display.SetBarHiddenStatus(view, barIndex, hide);
        }
    }

    /// <summary>What each view shows of a set of bars, kept per view id.</summary>
    internal class ViewDisplay
    {
        readonly Dictionary<ElementId, RebarPresentationMode> modes = new Dictionary<ElementId, RebarPresentationMode>();
        readonly HashSet<(ElementId View, int Bar)> hidden = new HashSet<(ElementId, int)>();
        readonly Dictionary<ElementId, bool> solid = new Dictionary<ElementId, bool>();
        readonly Dictionary<ElementId, bool> unobscured = new Dictionary<ElementId, bool>();

        /// <summary>A presentation mode applies in a view across the bars, never in a 3D view.</summary>
        public bool CanApplyPresentationMode(View view) => view is not View3D;

        public void SetPresentationMode(View view, RebarPresentationMode mode)
        {
            if (!CanApplyPresentationMode(view))
                throw new ArgumentException("A presentation mode can't be applied in a 3D view.", nameof(view));
            modes[view.Id] = mode;
        }

        public RebarPresentationMode GetPresentationMode(View view) =>
            modes.TryGetValue(view.Id, out var mode) ? mode : RebarPresentationMode.All;

        public void ClearPresentationMode(View view) => modes.Remove(view.Id);

        public void SetBarHiddenStatus(View view, int barIndex, bool hide)
        {
            if (hide)
                hidden.Add((view.Id, barIndex));
            else
                hidden.Remove((view.Id, barIndex));
        }

        public bool IsBarHidden(View view, int barIndex) => hidden.Contains((view.Id, barIndex));

        public void SetSolidInView(View3D view, bool solid) => this.solid[view.Id] = solid;

        public bool IsSolidInView(View3D view) => solid.TryGetValue(view.Id, out var value) && value;

        public void SetUnobscuredInView(View view, bool unobscured) => this.unobscured[view.Id] = unobscured;

        public bool IsUnobscuredInView(View view) => unobscured.TryGetValue(view.Id, out var value) && value;
    }
}
