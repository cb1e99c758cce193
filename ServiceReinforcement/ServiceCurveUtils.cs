/*
 * Builds the plain collections of Revit curves, curve loops and normals that the reinforcement
 * nodes pass between them. Each class has an empty Create and an Append, and some add a builder
 * from a Dynamo list. Dynamo curves enter through ToRevitCurve, which keeps only a curve's two end
 * points and turns millimetres into feet, so an arc arrives as its chord. Nothing here opens a
 * transaction; these objects stay outside the model until a creating node takes them.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using BLSystemReinforcement.RevitWrappers;
using CaribouReinforcement.Extensions;
using DS = Autodesk.DesignScript.Geometry;

namespace ServiceReinforcement
{
    // The curve utilities: collections of curves, loops and normals that the reinforcement
    // nodes take. Curves are kept as Revit curves (feet); Dynamo curves (mm) convert on the way
    // in and out, and a vector used as a normal keeps its coordinates.

    public static class ServiceCurveCollection
    {
        public static CurveCollection Create() => new CurveCollection();

        /// <summary>
        /// Takes a Dynamo curve or a Revit curve; anything else throws, naming "curve".
        /// </summary>
        public static void Append(Document doc, CurveCollection curveCollection, object curve) =>
            curveCollection.Add(curve.ToCurve(nameof(curve)));

        public static CurveCollection FromListOfCurves(Document doc, IList<DS.Curve> dsCurves)
        {
            var curves = new CurveCollection();
            // A null list gives an empty collection rather than an exception; each Dynamo curve
            // becomes the line between its end points.
            curves.AddRange((dsCurves ?? new List<DS.Curve>()).Select(c => c.ToRevitCurve()));
            return curves;
        }
    }

    public static class ServiceCurveCollectionCollection
    {
        public static CurveCollectionCollection Create() => new CurveCollectionCollection();

        public static CurveCollectionCollection Create(List<CurveCollection> curveCollections)
        {
            var collections = new CurveCollectionCollection();
            // Null gives an empty collection. The given collections are added as references, so a
            // later append to one of them also shows here.
            collections.AddRange(curveCollections ?? new List<CurveCollection>());
            return collections;
        }

        public static void Append(CurveCollectionCollection curveCollections, CurveCollection curveCollection) =>
            curveCollections.Add(curveCollection);
    }

    public static class ServiceCurveLoopWrapper
    {
        public static CurveLoopWrapper Create() => new CurveLoopWrapper();

        /// <summary>
        /// Revit's CurveLoop.Append adds the curve at the loop's end, so curves go in in order
        /// along the loop.
        /// </summary>
        public static void Append(Document doc, CurveLoopWrapper curveLoop, object curve) =>
            curveLoop.CurveLoop.Append(curve.ToCurve(nameof(curve)));

        /// <summary>The closed loop around a line, thickness in mm, in the plane of the normal.</summary>
        public static CurveLoopWrapper CreateViaThicken(Document doc, object curve, double thickness, object normal) =>
            new CurveLoopWrapper
            {
                CurveLoop = CurveLoop.CreateViaThicken(curve.ToCurve(nameof(curve)), thickness.ToFeet(), normal.ToDirection(nameof(normal))),
            };

        /// <summary>Reverses the loop in place: the order of its curves and each one's direction.</summary>
        public static void Flip(CurveLoopWrapper curveLoop) => curveLoop.CurveLoop.Flip();

        /// <summary>
        /// Converts Revit's length in feet to mm: a loop of 10 ft reads 3048.
        /// </summary>
        public static double GetExactLength(CurveLoopWrapper curveLoop) => curveLoop.CurveLoop.GetExactLength().ToMillimetres();

        /// <summary>
        /// Returns each curve of the loop as a Dynamo line in mm, in the loop's order.
        /// </summary>
        public static List<DS.Curve> GetCurves(Document doc, CurveLoopWrapper curveLoop) =>
            curveLoop.CurveLoop.Select(c => c.ToDynamoCurve()).ToList();

        /// <summary>
        /// The Dynamo curves become a CurveCollection first, with null read as empty, and Revit's
        /// CurveLoop.Create then takes them in list order.
        /// </summary>
        public static CurveLoopWrapper FromListOfCurves(Document doc, IList<DS.Curve> dsCurves) =>
            new CurveLoopWrapper { CurveLoop = CurveLoop.Create(ServiceCurveCollection.FromListOfCurves(doc, dsCurves)) };
    }

    public static class ServiceCurveLoopWrapperCollection
    {
        public static CurveLoopWrapperCollection Create() => new CurveLoopWrapperCollection();

        public static CurveLoopWrapperCollection Create(List<CurveLoopWrapper> curveLoops)
        {
            var loops = new CurveLoopWrapperCollection();
            // Null gives an empty collection; the wrappers are shared, not copied.
            loops.AddRange(curveLoops ?? new List<CurveLoopWrapper>());
            return loops;
        }

        public static void Append(CurveLoopWrapperCollection curveLoops, CurveLoopWrapper curveLoop) => curveLoops.Add(curveLoop);
    }

    public static class ServiceNormalCollection
    {
        public static NormalCollection Create() => new NormalCollection();

        /// <summary>
        /// Coordinates are kept as given, so a normal is neither scaled to feet nor normalised.
        /// </summary>
        public static void Append(NormalCollection normals, object vector) => normals.Add(vector.ToDirection(nameof(vector)));

        public static NormalCollection FromListOfNormals(IList<DS.Vector> dsVectors)
        {
            var normals = new NormalCollection();
            // A null list gives an empty collection; each Dynamo vector keeps its coordinates.
            normals.AddRange((dsVectors ?? new List<DS.Vector>()).Select(v => v.ToXyz()));
            return normals;
        }
    }
}
