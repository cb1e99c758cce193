/*
 * Tests the nodes that turn DesignScript curves and vectors into Revit curve loops, curve
 * collections, nested collections and normal collections, and read them back. Each node returns a
 * dictionary keyed by its output port name, so each call is indexed by that key and cast.
 * DesignScript lengths are taken as millimetres and stored as Revit feet (304.8 mm to the foot).
 * Revit curves and vectors passed in directly are used as they are.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.DesignScript.Runtime;
using BLSystemReinforcement.RevitWrappers;
using CurveUtils;
using Xunit;
using DB = Autodesk.Revit.DB;
using DS = Autodesk.DesignScript.Geometry;

namespace CaribouReinforcement.Tests
{
    public class CurveUtilsTests : ModelTest
    {
        /// <summary>
        /// Builds a flat line at z = 0 whose coordinates the nodes read as millimetres.
        /// </summary>
        static DS.Line DSLine(double x0, double y0, double x1, double y1) =>
            DS.Line.ByStartPointEndPoint(DS.Point.ByCoordinates(x0, y0, 0), DS.Point.ByCoordinates(x1, y1, 0));

        [Fact]
        public void CollectionsLoopsAndNormalsBuildUpAndReadBack()
        {
            // 3048 mm is 10 ft and 1524 mm is 5 ft, so the loop runs from (0,0) to (10,0) to
            // (10,5) in feet.
            var loop = (CurveLoopWrapper)UtilsCurveLoopWrapper.FromDSCurves(new List<DS.Curve> { DSLine(0, 0, 3048, 0), DSLine(3048, 0, 3048, 1524) })["CurveLoopWrapper"];
            // A Revit line is appended as given, in feet, and continues from (10,5) ft, so a loop
            // can mix converted DesignScript curves with native ones.
            UtilsCurveLoopWrapper.Append(loop, DB.Line.CreateBound(new DB.XYZ(10, 5, 0), new DB.XYZ(0, 5, 0)));
            // GetExactLength reports millimetres: 10 + 5 + 10 ft gives 3048 + 1524 + 3048 mm.
            Assert.Equal(3048 + 1524 + 3048, (double)UtilsCurveLoopWrapper.GetExactLength(loop)["double"], 6);
            var curves = (List<DS.Curve>)UtilsCurveLoopWrapper.GetCurves(loop)["dsCurves"];
            Assert.Equal(3, curves.Count);
            // The appended line starts at y = 5 ft, which comes back as 1524 mm.
            Assert.Equal(1524, curves[2].StartPoint.Y, 6);

            // 304.8 mm is one foot, so this bar and the segment appended to it are each 1 ft long.
            var bar = (CurveCollection)UtilsCurveCollection.FromDSCurves(new List<DS.Curve> { DSLine(0, 0, 304.8, 0) })["CurveCollectionWrapper"];
            UtilsCurveCollection.Append(bar, DSLine(304.8, 0, 304.8, 304.8));
            var bars = (CurveCollectionCollection)UtilsCurveCollectionCollection.Create(new List<CurveCollection> { bar })["CurveCollectionCollection"];
            // An empty collection from Create is still kept, so the counts read 2 then 0, in the
            // order they were added.
            UtilsCurveCollectionCollection.Append(bars, (CurveCollection)UtilsCurveCollection.Create()["CurveCollectionWrapper"]);
            Assert.Equal(new[] { 2, 0 }, bars.Select(b => b.Count));

            var loops = (CurveLoopWrapperCollection)UtilsCurveLoopWrapperCollection.Create()["CurveLoopWrapperCollection"];
            UtilsCurveLoopWrapperCollection.Append(loops, loop);
            // The collection holds the very loop that was appended.
            Assert.Same(loop, Assert.Single(loops));

            // Unlike points, directions are not scaled by 304.8, so (0,0,1) stays BasisZ.
            var normals = (NormalCollection)UtilsNormalCollection.FromDSVectors(new List<DS.Vector> { DS.Vector.ByCoordinates(0, 0, 1) })["NormalCollection"];
            UtilsNormalCollection.Append(normals, new DB.XYZ(0, 1, 0));
            Assert.True(normals[0].IsAlmostEqualTo(DB.XYZ.BasisZ) && normals[1].IsAlmostEqualTo(DB.XYZ.BasisY));
        }

        [Fact]
        public void MillimetresBecomeFeetAndComeBack()
        {
            var bar = (CurveCollection)UtilsCurveCollection.FromDSCurves(new List<DS.Curve> { DSLine(304.8, 0, 914.4, 0) })["CurveCollectionWrapper"];
            // 304.8 mm becomes x = 1 ft, and 914.4 − 304.8 = 609.6 mm becomes 2 ft.
            Assert.True(bar[0].GetEndPoint(0).IsAlmostEqualTo(new DB.XYZ(1, 0, 0)));
            Assert.Equal(2, bar[0].Length, 9);

            // The wrapper is built straight from a Revit loop, so only the conversion back to
            // millimetres is under test.
            var loop = new CurveLoopWrapper { CurveLoop = DB.CurveLoop.Create(bar) };
            var back = ((List<DS.Curve>)UtilsCurveLoopWrapper.GetCurves(loop)["dsCurves"]).Single();
            Assert.Equal(914.4, back.EndPoint.X, 9);
            // The 2 ft line returns as 609.6 mm long, ending at x = 914.4 mm.
            Assert.Equal(609.6, back.Length, 9);
        }

        [Fact]
        public void ThickenedLineIsTheClosedRectangleAroundIt()
        {
            // A 10 ft line thickened by 609.6 mm (2 ft) about a +Z normal gives the rectangle
            // round it.
            var loop = (CurveLoopWrapper)UtilsCurveLoopWrapper.CreateViaThicken(DSLine(0, 0, 3048, 0), 609.6, DS.Vector.ByCoordinates(0, 0, 1))["CurveLoopWrapper"];
            var sides = loop.CurveLoop.ToList();
            Assert.Equal(4, sides.Count);
            // Side lengths alternate 10, 2, 10, 2 ft in loop order.
            Assert.Equal(new[] { 10.0, 2, 10, 2 }, sides.Select(s => Math.Round(s.Length, 9)));
            // Each side must end where the next begins, with the last wrapping back to the first,
            // so the loop is closed.
            for (var i = 0; i < 4; i++)
                Assert.True(sides[i].GetEndPoint(1).IsAlmostEqualTo(sides[(i + 1) % 4].GetEndPoint(0)));
            // The start points sit at y = +1 and −1 ft, so the 2 ft thickness is split evenly on
            // both sides of the line.
            Assert.Equal(new[] { 1.0, -1 }, sides.Select(s => s.GetEndPoint(0).Y).Distinct().OrderByDescending(y => y));
        }

        [Fact]
        public void FlipReversesTheOrderAndDirectionOfTheCurves()
        {
            // The loop runs (0,0) → (1,0) → (1,2) in feet.
            var loop = (CurveLoopWrapper)UtilsCurveLoopWrapper.FromDSCurves(new List<DS.Curve> { DSLine(0, 0, 304.8, 0), DSLine(304.8, 0, 304.8, 609.6) })["CurveLoopWrapper"];
            // The one-argument overload changes the loop in place and returns the same wrapper
            // under the key "CurveLoop".
            Assert.Same(loop, UtilsCurveLoopWrapper.CreateViaThicken(loop)["CurveLoop"]);
            // Reflection picks that overload by its single CurveLoopWrapper parameter, to check
            // that its declared return key matches the dictionary key.
            var flip = typeof(UtilsCurveLoopWrapper).GetMethod(nameof(UtilsCurveLoopWrapper.CreateViaThicken), new[] { typeof(CurveLoopWrapper) });
            Assert.Equal(new[] { "CurveLoop" }, flip.GetCustomAttribute<MultiReturnAttribute>().ReturnKeys);
            var curves = loop.CurveLoop.ToList();
            // After the flip the old last curve comes first and runs backwards, (1,2) → (1,0), and
            // the old first curve ends at the origin.
            Assert.True(curves[0].GetEndPoint(0).IsAlmostEqualTo(new DB.XYZ(1, 2, 0)) && curves[0].GetEndPoint(1).IsAlmostEqualTo(new DB.XYZ(1, 0, 0)));
            Assert.True(curves[1].GetEndPoint(1).IsAlmostEqualTo(DB.XYZ.Zero));
        }

        [Fact]
        public void CurveOrVectorInputOfAnotherKindFails()
        {
            // A point is not a curve, so Append throws, and the message names both what was
            // expected and the type it got.
            var curveError = Assert.Throws<ArgumentException>(() => UtilsCurveLoopWrapper.Append(new CurveLoopWrapper(), DS.Point.ByCoordinates(0, 0, 0)));
            Assert.Contains("curve", curveError.Message);
            Assert.Contains("Point", curveError.Message);
            // A string is not taken as a normal.
            Assert.Throws<ArgumentException>(() => UtilsNormalCollection.Append(new NormalCollection(), "up"));
        }
    }
}
