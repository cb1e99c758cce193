// Stand-in for Dynamo's ProtoGeometry.dll (Autodesk.DesignScript.Geometry): points, vectors and
// straight lines, in the graph's units (millimetres here), with the members the library calls.
using System;

namespace Autodesk.DesignScript.Geometry
{
    public class Vector
    {
        Vector(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public static Vector ByCoordinates(double x, double y, double z) => new Vector(x, y, z);

        public override string ToString() => $"Vector(X = {X:0.###}, Y = {Y:0.###}, Z = {Z:0.###})";
    }

    /// <summary>
    /// Dynamo's real Geometry is disposable and backed by a geometry kernel; this stub holds only
    /// coordinates and has nothing to dispose.
    /// </summary>
    public abstract class Geometry
    {
    }

    public class Point : Geometry
    {
        Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public static Point ByCoordinates(double x, double y, double z) => new Point(x, y, z);

        public double DistanceTo(Point other) =>
            Math.Sqrt((X - other.X) * (X - other.X) + (Y - other.Y) * (Y - other.Y) + (Z - other.Z) * (Z - other.Z));

        public override string ToString() => $"Point(X = {X:0.###}, Y = {Y:0.###}, Z = {Z:0.###})";
    }

    public abstract class Curve : Geometry
    {
        public abstract Point StartPoint { get; }
        public abstract Point EndPoint { get; }
        public abstract double Length { get; }
    }

    public class Line : Curve
    {
        readonly Point start;
        readonly Point end;

        Line(Point start, Point end)
        {
            this.start = start;
            this.end = end;
        }

        public override Point StartPoint => start;
        public override Point EndPoint => end;
        public override double Length => start.DistanceTo(end);

        public static Line ByStartPointEndPoint(Point startPoint, Point endPoint) => new Line(startPoint, endPoint);

        public override string ToString() => $"Line(StartPoint = {start}, EndPoint = {end})";
    }
}
