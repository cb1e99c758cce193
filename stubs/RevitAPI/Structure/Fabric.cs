// Stand-in for Revit's RevitAPI.dll: fabric areas, fabric sheets and fabric span symbols, in
// feet. A fabric area keeps its boundary, major direction and origin, and fills its boundary's
// extent with sheets of its sheet type's overall length and width, which it deletes with itself;
// a fabric sheet lays its wires by its type, flat or along its bend profile; a span symbol keeps
// its view, its sheet and its head position.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.Structure
{
    public class FabricArea : Element
    {
        List<CurveLoop> boundary;
        ElementId hostId;
        ElementId fabricSheetTypeId;
        readonly List<ElementId> sheetIds = new List<ElementId>();

        /// <summary>A fabric area over the host floor's profile, its origin the profile's first point.</summary>
        public static FabricArea Create(Document aDoc, Element hostElement, XYZ majorDirection, ElementId fabricAreaTypeId, ElementId fabricSheetTypeId)
        {
            var profile = Floor.Host(hostElement, nameof(hostElement)).Profile;
            return Create(aDoc, hostElement, profile, majorDirection, profile[0].First().GetEndPoint(0), fabricAreaTypeId, fabricSheetTypeId);
        }

        public static FabricArea Create(Document aDoc, Element hostElement, IList<CurveLoop> curveLoops, XYZ majorDirection,
            XYZ majorDirectionOrigin, ElementId fabricAreaTypeId, ElementId fabricSheetTypeId)
        {
            Floor.Host(hostElement, nameof(hostElement));
            if (curveLoops == null || curveLoops.Count == 0 || curveLoops.Any(l => l == null || l.NumberOfCurves() == 0))
                throw new ArgumentException("The curve loops must each hold curves.", nameof(curveLoops));
            aDoc.Require<FabricAreaType>(fabricAreaTypeId, nameof(fabricAreaTypeId));
            var sheetType = aDoc.Require<FabricSheetType>(fabricSheetTypeId, nameof(fabricSheetTypeId));
            var normal = Fabric.Normal(curveLoops[0]) ?? XYZ.BasisZ;
            var direction = (majorDirection - normal * majorDirection.DotProduct(normal)).Normalize();
            if (direction.GetLength() < 1e-9)
                throw new ArgumentException("The major direction must lie in the plane of the boundary.", nameof(majorDirection));
            var area = aDoc.Add(new FabricArea
            {
                Name = "Fabric Area",
                hostId = hostElement.Id,
                boundary = curveLoops.Select(Fabric.Copy).ToList(),
                Direction = direction,
                DirectionOrigin = majorDirectionOrigin,
                TypeId = fabricAreaTypeId,
                MajorLapSpliceLength = sheetType.MajorLapSpliceLength,
                MinorLapSpliceLength = sheetType.MinorLapSpliceLength,
            });
            area.FabricSheetTypeId = fabricSheetTypeId;
            return area;
        }

        public XYZ Direction { get; private set; }

        public XYZ DirectionOrigin { get; private set; }

        public double CoverOffset { get; set; }

        public double MajorLapSpliceLength { get; set; }

        public double MinorLapSpliceLength { get; set; }

        public FabricSheetAlignment MajorSheetAlignment { get; set; }

        public FabricSheetAlignment MinorSheetAlignment { get; set; }

        /// <summary>Setting it lays the area's sheets anew, of the new type.</summary>
        public ElementId FabricSheetTypeId
        {
            get => fabricSheetTypeId;
            set
            {
                Document.Require<FabricSheetType>(value, nameof(value));
                fabricSheetTypeId = value;
                LaySheets();
            }
        }

        public IList<CurveLoop> CopyCurveLoopsInSketch() => boundary.Select(Fabric.Copy).ToList();

        public IList<ElementId> GetFabricSheetElementIds() => sheetIds.Where(id => Document.GetElement(id) != null).ToList();

        internal override IEnumerable<Element> Dependents() =>
            sheetIds.Select(Document.GetElement).Where(e => e != null).ToList();

        /// <summary>Fills the extent of the boundary with sheets, their length along the major
        /// direction, in rows and columns counted from the major direction's origin.</summary>
        void LaySheets()
        {
            foreach (var id in sheetIds.Where(id => Document.GetElement(id) != null))
                Document.Delete(id);
            sheetIds.Clear();
            var type = (FabricSheetType)Document.GetElement(fabricSheetTypeId);
            var normal = Fabric.Normal(boundary[0]) ?? XYZ.BasisZ;
            var minor = normal.CrossProduct(Direction);
            var points = boundary.SelectMany(l => l).Select(c => c.GetEndPoint(0) - DirectionOrigin).ToList();
            var origin = DirectionOrigin + normal * points[0].DotProduct(normal);
            foreach (var along in Starts(points.Select(p => p.DotProduct(Direction)), type.OverallLength))
                foreach (var across in Starts(points.Select(p => p.DotProduct(minor)), type.OverallWidth))
                {
                    var location = new Transform { Origin = origin + Direction * along + minor * across, BasisX = Direction, BasisY = minor, BasisZ = normal };
                    sheetIds.Add(Document.Add(new FabricSheet(hostId, fabricSheetTypeId, location)).Id);
                }
        }

        /// <summary>Where sheets of the size start, from the origin, to cover the extent.</summary>
        static IEnumerable<double> Starts(IEnumerable<double> extent, double size)
        {
            if (!(size > 0))
                throw new InvalidOperationException("The fabric sheet type has no size.");
            for (var at = Math.Floor(extent.Min() / size + 1e-9) * size; at < extent.Max() - 1e-9; at += size)
                yield return at;
        }
    }

    public class FabricSheet : Element
    {
        readonly Transform location;
        CurveLoop bendProfile;
        double cutLength;

        internal FabricSheet(ElementId hostId, ElementId fabricSheetTypeId, Transform location)
        {
            Name = "Fabric Sheet";
            HostId = hostId;
            TypeId = fabricSheetTypeId;
            this.location = location;
        }

        /// <summary>A flat sheet at the lowest corner of the host floor's profile, its length along X.</summary>
        public static FabricSheet Create(Document document, Element hostElement, ElementId fabricSheetTypeId)
        {
            var points = Floor.Host(hostElement, nameof(hostElement)).Profile.SelectMany(l => l).Select(c => c.GetEndPoint(0)).ToList();
            document.Require<FabricSheetType>(fabricSheetTypeId, nameof(fabricSheetTypeId));
            var corner = new XYZ(points.Min(p => p.X), points.Min(p => p.Y), points.Min(p => p.Z));
            return document.Add(new FabricSheet(hostElement.Id, fabricSheetTypeId, Transform.CreateTranslation(corner)));
        }

        public static FabricSheet Create(Document document, ElementId concreteHostElementId, ElementId fabricSheetTypeId, CurveLoop bendProfile)
        {
            Floor.Host(document.GetElement(concreteHostElementId), nameof(concreteHostElementId));
            document.Require<FabricSheetType>(fabricSheetTypeId, nameof(fabricSheetTypeId));
            return document.Add(new FabricSheet(concreteHostElementId, fabricSheetTypeId, null) { bendProfile = Profile(bendProfile) });
        }

        public ElementId HostId { get; }

        public bool IsBent => bendProfile != null;

        public double CoverOffset { get; set; }

        /// <summary>How far along the bend profile the sheet reaches; 0, the whole profile.</summary>
        public double BentFabricLongitudinalCutLength
        {
            get => cutLength;
            set
            {
                RequireBent();
                if (value < 0)
                    throw new ArgumentOutOfRangeException(nameof(value));
                cutLength = value;
            }
        }

        /// <summary>The profile as it was set; null for a flat sheet.</summary>
        public CurveLoop GetBendProfile() => IsBent ? Fabric.Copy(bendProfile) : null;

        /// <summary>Revit rounds the corners with arcs of the wire's bend diameter; the stand-in has
        /// only lines, so the profile with fillets is the profile as it was set.</summary>
        public CurveLoop GetBendProfileWithFillets() => GetBendProfile();

        public void SetBendProfile(CurveLoop bendProfile)
        {
            RequireBent();
            this.bendProfile = Profile(bendProfile);
        }

        public IList<Curve> GetWireCenterlines() =>
            GetWireCenterlines(WireDistributionDirection.Major).Concat(GetWireCenterlines(WireDistributionDirection.Minor)).ToList();

        /// <summary>The wires the type lays. Flat, the major wires run along the sheet's X and lie
        /// across its Y, the minor wires the other way. Bent, the major wires follow the profile as
        /// far as the cut length, moved across it, and the minor wires run straight across it from
        /// points along it.</summary>
        public IList<Curve> GetWireCenterlines(WireDistributionDirection wireDirection)
        {
            if (!Enum.IsDefined(wireDirection))
                throw new ArgumentOutOfRangeException(nameof(wireDirection));
            var wires = ((FabricSheetType)Document.GetElement(GetTypeId())).GetWires(wireDirection);
            var major = wireDirection == WireDistributionDirection.Major;
            if (!IsBent)
            {
                var (across, lengthwise) = major ? (location.BasisY, location.BasisX) : (location.BasisX, location.BasisY);
                return wires.Select(w => Fabric.Wire(location.Origin + across * w.Across + lengthwise * w.Along, lengthwise, w.Length)).ToList();
            }
            var start = bendProfile.First().GetEndPoint(0);
            var direction = (bendProfile.First().GetEndPoint(1) - start).Normalize();
            var normal = Fabric.Normal(bendProfile) ?? XYZ.BasisZ.CrossProduct(direction).Normalize();
            if (normal.GetLength() < 1e-9)
                normal = XYZ.BasisY;
            var reach = cutLength > 0 ? Math.Min(cutLength, bendProfile.GetExactLength()) : bendProfile.GetExactLength();
            if (major)
            {
                var profile = ProfileTo(reach).ToList();
                return wires.SelectMany(w => profile.Select(c => c.CreateTransformed(Transform.CreateTranslation(normal * w.Across)))).ToList();
            }
            return wires.Where(w => w.Across <= reach + 1e-9)
                .Select(w => Fabric.Wire(PointAlong(w.Across) + normal * w.Along, normal, w.Length)).ToList();
        }

        internal override IEnumerable<Element> Dependents() =>
            Document.Elements.OfType<FabricReinSpanSymbol>().Where(s => s.GetTaggedLocalElementIds().Contains(Id)).ToList();

        XYZ PointAlong(double distance)
        {
            foreach (var curve in bendProfile)
            {
                if (distance <= curve.Length || curve == bendProfile.Last())
                    return curve.GetEndPoint(0) + (curve.GetEndPoint(1) - curve.GetEndPoint(0)) * (Math.Min(distance, curve.Length) / curve.Length);
                distance -= curve.Length;
            }
            throw new InvalidOperationException("The bend profile has no curves.");
        }

        /// <summary>The bend profile from its start as far as the distance along it.</summary>
        IEnumerable<Curve> ProfileTo(double distance)
        {
            var end = PointAlong(distance);
            foreach (var curve in bendProfile)
            {
                if (distance < 1e-9)
                    yield break;
                yield return distance < curve.Length - 1e-9 ? Line.CreateBound(curve.GetEndPoint(0), end) : curve;
                distance -= curve.Length;
            }
        }

        void RequireBent()
        {
            if (!IsBent)
                throw new InvalidOperationException("The data-setting method is not applicable to fabric sheets that are flat.");
        }

        static CurveLoop Profile(CurveLoop bendProfile) =>
            bendProfile != null && bendProfile.NumberOfCurves() > 0
                ? Fabric.Copy(bendProfile)
                : throw new ArgumentException("The bend profile must hold curves.", nameof(bendProfile));
    }

    /// <summary>A fabric sheet's span symbol; in Revit, a tag (IndependentTag). Revit places it in
    /// plan, ceiling plan and elevation views only; the stand-in takes any view, plan or 3D.</summary>
    public class FabricReinSpanSymbol : Element
    {
        ElementId sheetId;

        public static FabricReinSpanSymbol Create(Document document, ElementId viewId, LinkElementId hostId, XYZ point, ElementId symbolId)
        {
            if (!(document.GetElement(viewId) is View))
                throw new ArgumentException("viewId does not refer to a view.", nameof(viewId));
            if (!(document.GetElement(hostId?.HostElementId) is FabricSheet))
                throw new ArgumentException("hostId should refer to a FabricSheet element.", nameof(hostId));
            return document.Add(new FabricReinSpanSymbol
            {
                Name = "Fabric Span Symbol",
                OwnerViewId = viewId,
                sheetId = hostId.HostElementId,
                TagHeadPosition = point ?? throw new ArgumentNullException(nameof(point)),
                TypeId = symbolId,
            });
        }

        public ElementId OwnerViewId { get; private set; }

        public XYZ TagHeadPosition { get; private set; }

        public ISet<ElementId> GetTaggedLocalElementIds() => new HashSet<ElementId> { sheetId };
    }

    /// <summary>What the fabric elements share: their checks and a little geometry.</summary>
    static class Fabric
    {
        internal static CurveLoop Copy(CurveLoop loop) => CurveLoop.Create(loop.ToList());

        internal static Curve Wire(XYZ start, XYZ direction, double length) => Line.CreateBound(start, start + direction * length);

        /// <summary>The normal of the plane the curves lie in (Newell's sum over their points,
        /// closing the chain); null where they lie on one line.</summary>
        internal static XYZ Normal(IEnumerable<Curve> curves)
        {
            var points = curves.Select(c => c.GetEndPoint(0)).Append(curves.Last().GetEndPoint(1)).ToList();
            var sum = XYZ.Zero;
            for (var i = 0; i < points.Count; i++)
                sum += points[i].CrossProduct(points[(i + 1) % points.Count]);
            return sum.GetLength() < 1e-9 ? null : sum.Normalize();
        }
    }
}
