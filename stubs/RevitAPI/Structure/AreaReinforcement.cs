// Stand-in for Revit's RevitAPI.dll: area reinforcement, its type and its boundary curves. An
// area reinforcement keeps its boundary as AreaReinforcementCurve elements and lays four layers
// of straight bars (top and bottom, major and minor) across the boundary's extent at its
// spacing, one RebarInSystem a layer. Deleting it deletes its curves and bars. The stand-in's
// floors have no thickness, so every layer lies in the boundary's plane and the cover offsets
// are only kept.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.Structure
{
    public class AreaReinforcementType : ElementType
    {
        public static ElementId CreateDefaultAreaReinforcementType(Document aDoc)
        {
            var number = new FilteredElementCollector(aDoc).OfClass(typeof(AreaReinforcementType)).Count() + 1;
            return aDoc.Add(new AreaReinforcementType { Name = $"Area Reinforcement {number}" }).Id;
        }
    }

    /// <summary>One curve of an area reinforcement's boundary (Revit derives it from CurveElement).</summary>
    public class AreaReinforcementCurve : Element
    {
        public Curve Curve { get; private set; }

        internal static AreaReinforcementCurve Create(Document doc, Curve curve) =>
            doc.Add(new AreaReinforcementCurve { Curve = curve, Name = "Area Reinforcement Boundary" });
    }

    public class AreaReinforcement : Element
    {
        /// <summary>The spacing of every layer, in feet (Revit keeps one a layer, in its
        /// Top/Bottom Major/Minor Spacing parameters).</summary>
        internal const double LayerSpacing = 1;

        IList<ElementId> boundaryCurveIds;
        IList<ElementId> rebarInSystemIds;

        /// <summary>Makes an area reinforcement on the boundary of the host floor.</summary>
        public static AreaReinforcement Create(Document document, Element hostElement, XYZ majorDirection,
            ElementId areaReinforcementTypeId, ElementId rebarBarTypeId, ElementId rebarHookTypeId)
        {
            return Create(document, hostElement, Floor.Host(hostElement, nameof(hostElement)).Profile[0].ToList(), majorDirection, areaReinforcementTypeId, rebarBarTypeId, rebarHookTypeId);
        }

        public static AreaReinforcement Create(Document document, Element hostElement, IList<Curve> curveArray, XYZ majorDirection,
            ElementId areaReinforcementTypeId, ElementId rebarBarTypeId, ElementId rebarHookTypeId)
        {
            Floor.Host(hostElement, nameof(hostElement));
            document.Require<AreaReinforcementType>(areaReinforcementTypeId, nameof(areaReinforcementTypeId));
            document.Require<RebarBarType>(rebarBarTypeId, nameof(rebarBarTypeId));
            if (rebarHookTypeId != ElementId.InvalidElementId)
                document.Require<RebarHookType>(rebarHookTypeId, nameof(rebarHookTypeId));
            if (curveArray.Count == 0)
                throw new ArgumentException("The boundary needs at least one curve.", nameof(curveArray));

            // The host floors lie flat: the bars lie in the boundary's plane, the major ones along the
            // major direction, the minor ones across it.
            var normal = XYZ.BasisZ;
            var major = (majorDirection - normal * majorDirection.DotProduct(normal)).Normalize();
            if (major.GetLength() == 0)
                throw new ArgumentException("majorDirection has no length in the host's plane.", nameof(majorDirection));
            var minor = normal.CrossProduct(major);

            var points = curveArray.SelectMany(c => new[] { c.GetEndPoint(0), c.GetEndPoint(1) }).ToList();
            if (new[] { major, minor }.Any(d => points.Max(p => p.DotProduct(d)) - points.Min(p => p.DotProduct(d)) < 1e-9))
                throw new ArgumentException("The boundary encloses no area.", nameof(curveArray));
            var area = document.Add(new AreaReinforcement { TypeId = areaReinforcementTypeId, Name = "Area Reinforcement" });
            area.boundaryCurveIds = curveArray.Select(c => AreaReinforcementCurve.Create(document, c).Id).ToList();
            var layers = new[] { ("Top Major", major, minor), ("Top Minor", minor, major), ("Bottom Major", major, minor), ("Bottom Minor", minor, major) };
            area.rebarInSystemIds = layers.Select(layer =>
            {
                var (name, along, across) = layer;
                var bars = Layer(document, points, normal, along, across, rebarBarTypeId);
                bars.HookTypeIds[0] = bars.HookTypeIds[1] = rebarHookTypeId;
                return RebarInSystem.Create(area, hostElement, bars, name).Id;
            }).ToList();
            return area;
        }

        /// <summary>Bars along one direction, from one side of the points' extent to the other, laid
        /// across it from its first edge to its last at the layer spacing.</summary>
        static BarSet Layer(Document doc, IList<XYZ> points, XYZ normal, XYZ along, XYZ across, ElementId barTypeId)
        {
            var height = normal * points[0].DotProduct(normal);
            var first = across * points.Min(p => p.DotProduct(across)) + height;
            var bar = Line.CreateBound(first + along * points.Min(p => p.DotProduct(along)), first + along * points.Max(p => p.DotProduct(along)));
            var bars = new BarSet(doc, barTypeId, new List<Curve> { bar }, across);
            bars.SetLayoutAsMaximumSpacing(LayerSpacing, points.Max(p => p.DotProduct(across)) - points.Min(p => p.DotProduct(across)), true, true, true);
            return bars;
        }

        public AreaReinforcementType AreaReinforcementType => Document.GetElement(TypeId) as AreaReinforcementType;

        public IList<ElementId> GetBoundaryCurveIds() => boundaryCurveIds.ToList();

        public IList<ElementId> GetRebarInSystemIds() => rebarInSystemIds.ToList();

        /// <summary>Additional offsets from the top and bottom cover references, in feet.</summary>
        public double AdditionalTopCoverOffset { get; set; }
        public double AdditionalBottomCoverOffset { get; set; }

        /// <summary>Deletes the area reinforcement and turns its bars into Rebar elements; returns their ids.</summary>
        public static IList<ElementId> RemoveAreaReinforcementSystem(Document doc, AreaReinforcement system) =>
            RebarInSystem.RemoveSystem(doc, system, system.rebarInSystemIds);

        internal override IEnumerable<Element> Dependents() =>
            boundaryCurveIds.Concat(rebarInSystemIds).Select(Document.GetElement).Where(e => e != null);
    }
}
