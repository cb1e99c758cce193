using System;
using Autodesk.Revit.DB;
using DS = Autodesk.DesignScript.Geometry;

namespace CaribouReinforcement.Extensions
{
    /// <summary>
    /// Units and geometry between the nodes and Revit: the nodes speak millimetres, degrees and
    /// Dynamo geometry; Revit keeps feet and radians.
    /// </summary>
    public static class Conversions
    {
        public const double MillimetresPerFoot = 304.8;

        public static double ToFeet(this double millimetres) => millimetres / MillimetresPerFoot;

        public static double ToMillimetres(this double feet) => feet * MillimetresPerFoot;

        public static double ToRadians(this double degrees) => degrees * Math.PI / 180;

        public static double ToDegrees(this double radians) => radians * 180 / Math.PI;

        public static XYZ ToXyz(this DS.Point point) => new XYZ(point.X.ToFeet(), point.Y.ToFeet(), point.Z.ToFeet());

        public static DS.Point ToDynamoPoint(this XYZ point) =>
            DS.Point.ByCoordinates(point.X.ToMillimetres(), point.Y.ToMillimetres(), point.Z.ToMillimetres());

        public static XYZ ToXyz(this DS.Vector vector) => new XYZ(vector.X, vector.Y, vector.Z);

        public static DS.Vector ToDynamoVector(this XYZ vector) => DS.Vector.ByCoordinates(vector.X, vector.Y, vector.Z);

        /// <summary>A Dynamo curve becomes the Revit line between its end points.</summary>
        public static Curve ToRevitCurve(this DS.Curve curve) =>
            Line.CreateBound(curve.StartPoint.ToXyz(), curve.EndPoint.ToXyz());

        public static DS.Curve ToDynamoCurve(this Curve curve) =>
            DS.Line.ByStartPointEndPoint(curve.GetEndPoint(0).ToDynamoPoint(), curve.GetEndPoint(1).ToDynamoPoint());
    }
}
