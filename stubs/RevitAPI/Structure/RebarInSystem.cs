// Stand-in for Revit's RevitAPI.dll: the bars of an area or path reinforcement (RebarInSystem).
// The system that owns them lays them (BarSet) and makes them; they forward to their bar set as
// Rebar does. Removing the system hands each bar set to a new Rebar.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.Structure
{
    public class RebarInSystem : Element
    {
        internal BarSet Bars { get; private set; }
        ElementId hostId;

        /// <summary>The shape a Rebar takes when the system is removed.</summary>
        internal ElementId ShapeId { get; set; }

        /// <summary>The AreaReinforcement or PathReinforcement that owns these bars.</summary>
        public ElementId SystemId { get; private set; }

        internal static RebarInSystem Create(Element system, Element host, BarSet bars, string name)
        {
            var shape = RebarShape.For(system.Document, bars.DrivingCurves, bars.Style, true, true);
            return system.Document.Add(new RebarInSystem { Bars = bars, hostId = host.Id, ShapeId = shape.Id, SystemId = system.Id, Name = name });
        }

        /// <summary>Turns the system's bars into Rebar elements, deletes the system (and with it the
        /// bars in it) and returns the new rebar ids.</summary>
        internal static IList<ElementId> RemoveSystem(Document doc, Element system, IList<ElementId> rebarInSystemIds)
        {
            var rebars = rebarInSystemIds.Select(id => (RebarInSystem)doc.GetElement(id))
                .Select(bars => Rebar.FromBars(bars.Bars, doc.GetElement(bars.hostId), doc.GetElement(bars.ShapeId) as RebarShape))
                .ToList();
            doc.Delete(system.Id);
            return rebars.Select(r => r.Id).ToList();
        }

        public RebarBendData GetBendData() => Bars.GetBendData();

        /// <summary>The centerline of the first bar, even when it is not included; the stand-in draws
        /// no hooks or bend fillets, so the flags leave its straight segments as they are.</summary>
        public IList<Curve> GetCenterlineCurves(bool adjustForSelfIntersection, bool suppressHooks, bool suppressBendRadius) =>
            Bars.GetBarCurves(0);

        public Line GetDistributionPath() => Bars.GetDistributionPath();

        public ElementId GetHookTypeId(int end) => end is 0 or 1
            ? Bars.HookTypeIds[end]
            : throw new ArgumentOutOfRangeException(nameof(end), "end must be 0 or 1.");

        public int NumberOfBarPositions => Bars.BarCount;
        public bool DoesBarExistAtPosition(int barPosition) => Bars.DoesBarExistAtPosition(barPosition);
        public string ScheduleMark { get => Bars.ScheduleMark; set => Bars.ScheduleMark = value; }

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
}
