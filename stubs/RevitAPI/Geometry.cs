// Stand-in for Revit's RevitAPI.dll: points, transforms, straight curves and curve loops, in
// feet as Revit keeps them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Points, vectors and transforms here feed straight lines and curve loops, in feet. A
    /// transform maps a point as origin plus its coordinates times the basis vectors. Lines make
    /// moved or reversed copies, while Flip reorders a loop in place.
    /// </summary>
    public class XYZ
    {
        public XYZ(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static XYZ Zero { get; } = new XYZ(0, 0, 0);
        public static XYZ BasisX { get; } = new XYZ(1, 0, 0);
        public static XYZ BasisY { get; } = new XYZ(0, 1, 0);
        public static XYZ BasisZ { get; } = new XYZ(0, 0, 1);

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public XYZ Add(XYZ source) => new XYZ(X + source.X, Y + source.Y, Z + source.Z);
        public XYZ Subtract(XYZ source) => new XYZ(X - source.X, Y - source.Y, Z - source.Z);
        public XYZ Multiply(double value) => new XYZ(X * value, Y * value, Z * value);
        public XYZ Negate() => Multiply(-1);
        public double DotProduct(XYZ source) => X * source.X + Y * source.Y + Z * source.Z;
        public XYZ CrossProduct(XYZ source) =>
            new XYZ(Y * source.Z - Z * source.Y, Z * source.X - X * source.Z, X * source.Y - Y * source.X);
        public double GetLength() => Math.Sqrt(DotProduct(this));
        public XYZ Normalize() => GetLength() == 0 ? this : Multiply(1 / GetLength());
        public double DistanceTo(XYZ source) => Subtract(source).GetLength();
        public bool IsAlmostEqualTo(XYZ source) => DistanceTo(source) < 1e-9;

        public static XYZ operator +(XYZ a, XYZ b) => a.Add(b);
        public static XYZ operator -(XYZ a, XYZ b) => a.Subtract(b);
        public static XYZ operator -(XYZ a) => a.Negate();
        public static XYZ operator *(XYZ a, double value) => a.Multiply(value);
        public static XYZ operator *(double value, XYZ a) => a.Multiply(value);

        public override string ToString() => $"({X:0.######}, {Y:0.######}, {Z:0.######})";
    }

    public class Transform
    {
        public XYZ Origin { get; set; } = XYZ.Zero;
        public XYZ BasisX { get; set; } = XYZ.BasisX;
        public XYZ BasisY { get; set; } = XYZ.BasisY;
        public XYZ BasisZ { get; set; } = XYZ.BasisZ;

        public static Transform CreateTranslation(XYZ vector) => new Transform { Origin = vector };

        public XYZ OfVector(XYZ vector) => BasisX * vector.X + BasisY * vector.Y + BasisZ * vector.Z;
        public XYZ OfPoint(XYZ point) => Origin + OfVector(point);
    }

    public abstract class Curve
    {
        public abstract XYZ GetEndPoint(int index);
        public abstract double Length { get; }
        public abstract Curve CreateTransformed(Transform transform);
        public abstract Curve CreateReversed();
    }

    public class Line : Curve
    {
        readonly XYZ start;
        readonly XYZ end;

        Line(XYZ start, XYZ end)
        {
            this.start = start;
            this.end = end;
        }

        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2)
        {
            // Only endpoints within 1e-9 feet of each other are rejected here, whereas Revit
            // rejects any line shorter than its short curve tolerance.
            if (endpoint1.IsAlmostEqualTo(endpoint2))
                throw new ArgumentException("The points are too close: the line would be too short.");
            return new Line(endpoint1, endpoint2);
        }

        public XYZ Direction => (end - start).Normalize();
        public override XYZ GetEndPoint(int index) => index switch
        {
            0 => start,
            1 => end,
            _ => throw new ArgumentOutOfRangeException(nameof(index)),
        };
        public override double Length => start.DistanceTo(end);
        public override Curve CreateTransformed(Transform transform) =>
            new Line(transform.OfPoint(start), transform.OfPoint(end));
        public override Curve CreateReversed() => new Line(end, start);

        public override string ToString() => $"Line {start} -> {end}";
    }

    public class CurveLoop : IEnumerable<Curve>
    {
        readonly List<Curve> curves = new List<Curve>();

        public static CurveLoop Create(IList<Curve> curves)
        {
            var loop = new CurveLoop();
            // Curves are appended with no check that each starts where the previous one ends,
            // unlike Revit, which throws for a discontinuous loop.
            foreach (var curve in curves)
                loop.Append(curve);
            return loop;
        }

        /// <summary>The closed loop around a line: two sides at thickness / 2 either way of it in
        /// the plane whose normal is given, joined at its ends.</summary>
        public static CurveLoop CreateViaThicken(Curve pathCurve, double thickness, XYZ normal)
        {
            var start = pathCurve.GetEndPoint(0);
            var end = pathCurve.GetEndPoint(1);
            var offset = normal.CrossProduct(end - start).Normalize() * (thickness / 2);
            var corners = new[] { start + offset, end + offset, end - offset, start - offset };
            return Create(Enumerable.Range(0, 4).Select(i => (Curve)Line.CreateBound(corners[i], corners[(i + 1) % 4])).ToList());
        }

        public void Append(Curve curve) => curves.Add(curve);

        public int NumberOfCurves() => curves.Count;

        /// <summary>Reverses the order of the curves and the direction of each.</summary>
        public void Flip()
        {
            var reversed = curves.AsEnumerable().Reverse().Select(c => c.CreateReversed()).ToList();
            curves.Clear();
            curves.AddRange(reversed);
        }

        public double GetExactLength() => curves.Sum(c => c.Length);

        public IEnumerator<Curve> GetEnumerator() => curves.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
