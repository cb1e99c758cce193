// Stand-in for Revit's RevitAPI.dll: path reinforcement, its type and its curves (ModelCurve
// elements). A path reinforcement lays its primary bars as one RebarInSystem: straight bars of its
// primary bar length, across the path on its left (or, flipped, its right), laid along the path
// from its start at its spacing. Deleting it deletes its curves and bars.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>A curve drawn in the model (Revit derives it from CurveElement).</summary>
    public class ModelCurve : Element
    {
        public Curve GeometryCurve { get; private set; }

        internal static ModelCurve Create(Document doc, Curve curve) =>
            doc.Add(new ModelCurve { GeometryCurve = curve, Name = "Model Line" });
    }
}

namespace Autodesk.Revit.DB.Structure
{
    public class PathReinforcementType : ElementType
    {
        public static ElementId CreateDefaultPathReinforcementType(Document ADoc)
        {
            var number = new FilteredElementCollector(ADoc).OfClass(typeof(PathReinforcementType)).Count() + 1;
            return ADoc.Add(new PathReinforcementType { Name = $"Path Reinforcement {number}" }).Id;
        }
    }

    public class PathReinforcement : Element
    {
        /// <summary>The bar spacing, in feet (Revit's Bar Spacing parameter).</summary>
        internal const double Spacing = 1;

        /// <summary>The length of the primary bars, in feet (Revit's Primary Bar - Length parameter).</summary>
        internal const double PrimaryBarLength = 2;

        IList<ElementId> curveElementIds;
        IList<ElementId> rebarInSystemIds;
        ElementId primaryBarShapeId;
        ElementId alternatingBarShapeId = ElementId.InvalidElementId;

        /// <summary>Makes a path reinforcement along the curves, which follow one another; the bars
        /// keep the direction of the first curve over the length of the whole path.</summary>
        public static PathReinforcement Create(Document document, Element hostElement, IList<Curve> curveArray, bool flip,
            ElementId pathReinforcementTypeId, ElementId rebarBarTypeId, ElementId startRebarHookTypeId, ElementId endRebarHookTypeId)
        {
            Floor.Host(hostElement, nameof(hostElement));
            document.Require<PathReinforcementType>(pathReinforcementTypeId, nameof(pathReinforcementTypeId));
            document.Require<RebarBarType>(rebarBarTypeId, nameof(rebarBarTypeId));
            foreach (var (hookId, name) in new[] { (startRebarHookTypeId, nameof(startRebarHookTypeId)), (endRebarHookTypeId, nameof(endRebarHookTypeId)) })
                if (hookId != ElementId.InvalidElementId)
                    document.Require<RebarHookType>(hookId, name);
            if (curveArray.Count == 0)
                throw new ArgumentException("The path needs at least one curve.", nameof(curveArray));

            var start = curveArray[0].GetEndPoint(0);
            var along = (curveArray[0].GetEndPoint(1) - start).Normalize();
            var side = XYZ.BasisZ.CrossProduct(along) * (flip ? -1 : 1);
            var bars = new BarSet(document, rebarBarTypeId, new List<Curve> { Line.CreateBound(start, start + side * PrimaryBarLength) }, along);
            bars.HookTypeIds[0] = startRebarHookTypeId;
            bars.HookTypeIds[1] = endRebarHookTypeId;
            bars.SetLayoutAsMaximumSpacing(Spacing, curveArray.Sum(c => c.Length), true, true, true);

            var path = document.Add(new PathReinforcement { TypeId = pathReinforcementTypeId, Name = "Path Reinforcement" });
            path.curveElementIds = curveArray.Select(c => ModelCurve.Create(document, c).Id).ToList();
            var primary = RebarInSystem.Create(path, hostElement, bars, "Primary Bars");
            path.rebarInSystemIds = new List<ElementId> { primary.Id };
            path.primaryBarShapeId = primary.ShapeId;
            return path;
        }

        public PathReinforcementType PathReinforcementType => Document.GetElement(TypeId) as PathReinforcementType;

        public IList<ElementId> GetCurveElementIds() => curveElementIds.ToList();

        public IList<ElementId> GetRebarInSystemIds() => rebarInSystemIds.ToList();

        /// <summary>Additional offset of the bars, in feet.</summary>
        public double AdditionalOffset { get; set; }

        /// <summary>The shape of the primary bars; the bars take it when the system is removed.</summary>
        public ElementId PrimaryBarShapeId
        {
            get => primaryBarShapeId;
            set
            {
                primaryBarShapeId = Document.Require<RebarShape>(value, "shapeId").Id;
                foreach (var id in rebarInSystemIds)
                    ((RebarInSystem)Document.GetElement(id)).ShapeId = primaryBarShapeId;
            }
        }

        /// <summary>The shape of the alternating bars; none until one is set. The stand-in lays no
        /// alternating bars, so it only keeps the shape.</summary>
        public ElementId AlternatingBarShapeId
        {
            get => alternatingBarShapeId;
            set => alternatingBarShapeId = Document.Require<RebarShape>(value, "shapeId").Id;
        }

        /// <summary>Deletes the path reinforcement and turns its bars into Rebar elements; returns their ids.</summary>
        public static IList<ElementId> RemovePathReinforcementSystem(Document doc, PathReinforcement system) =>
            RebarInSystem.RemoveSystem(doc, system, system.rebarInSystemIds);

        internal override IEnumerable<Element> Dependents() =>
            curveElementIds.Concat(rebarInSystemIds).Select(Document.GetElement).Where(e => e != null);
    }
}
