using System;
using System.Collections.Generic;
using System.Linq;
using ServiceReinforcement;
using Xunit;
using DB = Autodesk.Revit.DB;
using DS = Autodesk.DesignScript.Geometry;
using Structure = Autodesk.Revit.DB.Structure;

namespace CaribouReinforcement.Tests
{
    public class AreaPathTests : ModelTest
    {
        /// <summary>
        /// Lines lie in the z = 0 plane, and their coordinates are read as millimetres, so 3048
        /// spans the floor's 10 ft front edge.
        /// </summary>
        static DS.Line DSLine(double x0, double y0, double x1, double y1) =>
            DS.Line.ByStartPointEndPoint(DS.Point.ByCoordinates(x0, y0, 0), DS.Point.ByCoordinates(x1, y1, 0));
        /// <summary>
        /// The major bar direction for area reinforcement; 3048 mm bars along X fit the floor's
        /// long side.
        /// </summary>
        static readonly DS.Vector X = DS.Vector.ByCoordinates(1, 0, 0);

        /// <summary>An area reinforcement on the whole floor, its major bars along X.</summary>
        Structure.AreaReinforcement Area() => ServiceAreaReinforcement.Create(Doc, Floor, X, BarType, null);

        /// <summary>A path reinforcement along the floor's front edge, 3048 mm long.</summary>
        Structure.PathReinforcement Path() =>
            ServicePathReinforcement.Create(Doc, Floor, new List<object> { DSLine(0, 0, 3048, 0) }, false, null, BarType, null, null);

        /// <summary>
        /// Presentation modes are set in this plan view, because the last assertion of the third
        /// test shows they are refused in the 3D View.
        /// </summary>
        DB.ViewPlan Plan() => Model(() => DB.ViewPlan.Create(Doc, DB.ElementId.InvalidElementId, DB.ElementId.InvalidElementId));

        /// <summary>
        /// Area nodes name the bar list port "RebarInSystem" while path nodes name it "Components",
        /// so the port is passed in.
        /// </summary>
        static List<Structure.RebarInSystem> Bars(IDictionary<string, object> outputs, string port = "RebarInSystem") =>
            (List<Structure.RebarInSystem>)outputs[port];

        [Fact]
        public void AreaReinforcementIsMadeThreeWaysAndItsBoundaryBarsDisplayOffsetsAndRemovalWork()
        {
            // The type id arrives as an object from the node's dictionary, so it is cast to
            // ElementId before it is looked up.
            var typeId = AreaReinforcement.AreaReinforcementType.DefaultAreaReinforcementType()["DefaultAreaReinforcementType"];
            Assert.IsType<Structure.AreaReinforcementType>(Doc.GetElement((DB.ElementId)typeId));
            // Three overloads are covered: host and type as elements, host and bar type as ids
            // with no area type (so the default is taken), and a boundary sketched from two curves
            // with major direction Y.
            var withType = (Structure.AreaReinforcement)AreaReinforcement.Methods.Create(Floor, X, typeId, BarType, null)["AreaReinforcement"];
            var withDefault = AreaReinforcement.Methods.Create(Floor.Id, X, BarType.Id, null)["AreaReinforcement"];
            var fromCurves = AreaReinforcement.Methods.Create(Floor, new List<DS.Curve> { DSLine(0, 0, 1000, 0), DSLine(1000, 0, 1000, 500) },
                typeId, DS.Vector.ByCoordinates(0, 1, 0), BarType, null)["AreaReinforcement"];

            var boundary = (List<DS.Curve>)AreaReinforcement.Methods.GetBoundaryCurves(withType)["curves"];
            // 3048 and 1828.8 mm are the floor's 10 and 6 ft sides; rounding to six places absorbs
            // the error of the feet to millimetres round trip.
            Assert.Equal(new[] { 3048, 1828.8, 3048, 1828.8 }, boundary.Select(c => Math.Round(c.Length, 6)));
            // The second sketched curve comes back at the 500 mm it was drawn with, so boundary
            // curves pass through the unit conversion both ways.
            Assert.Equal(500, ((List<DS.Curve>)AreaReinforcement.Methods.GetBoundaryCurves(fromCurves)["curves"])[1].Length, 9);

            var bars = Bars(AreaReinforcement.Methods.GetRebarInSystem(withType));
            // One bar element per layer, in this order, each pointing back to the system that owns
            // it.
            Assert.Equal(new[] { "Top Major", "Top Minor", "Bottom Major", "Bottom Minor" }, bars.Select(b => b.Name));
            Assert.All(bars, b => Assert.Equal(withType.Id, b.SystemId));
            Assert.Equal(4, Bars(AreaReinforcement.Methods.GetRebarInSystem(withDefault)).Count);

            // The display setters return the same reinforcement on their port and must reach its
            // bars, which is checked on the last layer, bars[3].
            Assert.Same(withType, AreaReinforcement.Methods.SetSolidInView(withType, View, true)["AreaReinforcement"]);
            Assert.Same(withType, AreaReinforcement.Methods.SetUnobscuredInView(withType, View.Id, true)["AreaReinforcement"]);
            Assert.True(bars[3].IsSolidInView(View) && bars[3].IsUnobscuredInView(View));

            // Offsets go in and come out in millimetres, and a negative bottom offset is kept as
            // given.
            AreaReinforcement.Properties.AdditionalTopCoverOffset(withType, 25);
            AreaReinforcement.Properties.AdditionalBottomCoverOffset(withType.Id, -12.5);
            Assert.Equal(25, (double)AreaReinforcement.Properties.AdditionalTopCoverOffset(withType)["double mm"], 9);
            Assert.Equal(-12.5, (double)AreaReinforcement.Properties.AdditionalBottomCoverOffset(withType)["double mm"], 9);

            // Removal turns each of the four layers into a Rebar and deletes the system together
            // with the bar elements read before it.
            var rebarIds = (IList<DB.ElementId>)AreaReinforcement.Methods.RemoveAreaReinforcementSystem(withType)["Elements"];
            Assert.Equal(4, rebarIds.Count);
            Assert.All(rebarIds, id => Assert.IsType<Structure.Rebar>(Doc.GetElement(id)));
            Assert.All(bars.Append<DB.Element>(withType), e => Assert.Null(Doc.GetElement(e.Id)));
        }

        [Fact]
        public void PathReinforcementIsMadeAlongCurvesAndItsBarsDisplayOffsetShapesAndRemovalWork()
        {
            var typeId = PathReinforcement.PathReinforcementType.CreateDefault()["PathReinforcementType"];
            Assert.IsType<Structure.PathReinforcementType>(Doc.GetElement((DB.ElementId)typeId));
            // The first path runs along the front edge in millimetres; the second is a Revit line
            // given in feet along the back edge at y = 6 ft, with flip set to true.
            var path = (Structure.PathReinforcement)PathReinforcement.Methods.Create(Floor,
                new List<object> { DSLine(0, 0, 3048, 0) }, false, typeId, BarType, null, null)["PathReinforcement"];
            var flipped = PathReinforcement.Methods.Create(Floor.Id, new List<object> { DB.Line.CreateBound(new DB.XYZ(0, 6, 0), new DB.XYZ(10, 6, 0)) },
                true, typeId, BarType, null, null)["PathReinforcement"];

            var curves = (List<DS.Curve>)PathReinforcement.Methods.GetCurves(path)["Curves"];
            Assert.Equal(3048, Assert.Single(curves).Length, 9);
            var bars = Assert.Single(Bars(PathReinforcement.Methods.GetRebarInSystem(path), "Components"));
            var flippedBar = Assert.Single(Bars(PathReinforcement.Methods.GetRebarInSystem(flipped), "Components"));
            // Bar ends are read in feet: bars from the front edge reach 2 ft (609.6 mm) into the
            // floor, while flipped bars from the back edge at 6 ft point the other way and end at
            // 6 - 2 = 4.
            Assert.Equal(2, bars.GetCenterlineCurves(false, false, false)[0].GetEndPoint(1).Y, 9);
            Assert.Equal(4, flippedBar.GetCenterlineCurves(false, false, false)[0].GetEndPoint(1).Y, 9);

            Assert.Same(path, PathReinforcement.Methods.SetSolidInView(path, View, true)["PathReinforcement"]);
            PathReinforcement.Methods.SetUnobscuredInView(path, View, true);
            Assert.True(bars.IsSolidInView(View) && bars.IsUnobscuredInView(View));

            var plan = Plan();
            // Here the mode is given by its name as a string; clearing it through the path's own
            // node resets its bars to All.
            RebarInSystem.SetPresentationMode(bars, plan, "FirstLast");
            Assert.Same(path, PathReinforcement.VisibilityMethods.ClearPresentationMode(path, plan)["PathReinforcement"]);
            Assert.Equal(Structure.RebarPresentationMode.All, bars.GetPresentationMode(plan));

            PathReinforcement.Properties.AdditionalOffset(path, 40);
            Assert.Equal(40, PathReinforcement.Properties.AdditionalOffset(path.Id)["double mm"], 9);

            // A new path has a primary bar shape but no alternating one.
            var shape = (Structure.RebarShape)PathReinforcement.Properties.PrimaryBarShape(path)["Shape"];
            Assert.Null(PathReinforcement.Properties.AlternatingBarShape(path)["Shape"]);
            // A two-segment rebar is made only for its shape id, so the primary shape can be
            // switched to a different shape.
            var other = Model(() => Structure.Rebar.CreateFromCurves(Doc, Structure.RebarStyle.Standard, BarType, null, null, Floor, DB.XYZ.BasisY,
                new List<DB.Curve> { DB.Line.CreateBound(DB.XYZ.Zero, DB.XYZ.BasisX), DB.Line.CreateBound(DB.XYZ.BasisX, DB.XYZ.BasisZ) },
                Structure.RebarHookOrientation.Left, Structure.RebarHookOrientation.Left, false, true).GetShapeId());
            // The primary shape is set by id and the alternating shape to the old primary, and
            // both are read back: one as a matching id, the other as the same shape object.
            PathReinforcement.Properties.PrimaryBarShape(path, other);
            PathReinforcement.Properties.AlternatingBarShape(path, shape.Id);
            Assert.Equal(other, ((DB.Element)PathReinforcement.Properties.PrimaryBarShape(path)["Shape"]).Id);
            Assert.Same(shape, PathReinforcement.Properties.AlternatingBarShape(path)["Shape"]);

            var rebarId = Assert.Single((IList<DB.ElementId>)PathReinforcement.Methods.RemovePathReinforcementSystem(path)["Components"]);
            var rebar = (Structure.Rebar)Doc.GetElement(rebarId);
            Assert.Equal((other, 11), (rebar.GetShapeId(), rebar.NumberOfBarPositions));
            // The ?? makes this pass only when both the path and its bar element are gone.
            Assert.Null(Doc.GetElement(path.Id) ?? Doc.GetElement(bars.Id));
        }

        [Fact]
        public void EveryBarsInSystemNodeWorksOnAreaAndPathBars()
        {
            // The node takes the hook angle in degrees; the bend data below reports it back as
            // 135.
            var hook = RebarHookType.Methods.Create(135, 6)["RebarHookType"];
            var area = ServiceAreaReinforcement.Create(Doc, Floor, X, BarType, hook);
            var path = ServicePathReinforcement.Create(Doc, Floor, new List<object> { DSLine(0, 0, 3048, 0) }, false, null, BarType, null, hook);
            var plan = Plan();
            // The first bar set of each system: the area's top major layer and the path's only
            // layer.
            var areaBars = ServiceAreaReinforcement.GetRebarInSystem(Doc, area)[0];
            var pathBars = ServicePathReinforcement.GetRebarInSystem(Doc, path)[0];

            // The area's top major bars run 3048 mm along X and are laid 1828.8 mm along Y; the
            // path's bars run 609.6 mm along Y and are laid 3048 mm along X.
            foreach (var (bars, length, endX, endY) in new[] { (areaBars, 3048.0, 0.0, 1828.8), (pathBars, 609.6, 3048.0, 0.0) })
            {
                // The id is passed here and the element elsewhere, so both forms are accepted; all
                // suppress flags are true, yet the length is the full straight run.
                var centerline = (List<DS.Curve>)RebarInSystem.GetCenterlineCurves(bars.Id, true, true, true)["CenterlineCurves"];
                Assert.Equal(length, Assert.Single(centerline).Length, 9);
                var distribution = (DS.Curve)RebarInSystem.GetDistributionPath(bars)["Line"];
                Assert.Equal(0, distribution.StartPoint.DistanceTo(DS.Point.ByCoordinates(0, 0, 0)), 9);
                Assert.Equal(0, distribution.EndPoint.DistanceTo(DS.Point.ByCoordinates(endX, endY, 0)), 9);
                Assert.Equal(135, ((Structure.RebarBendData)RebarInSystem.GetBendData(bars)["RebarBendData"]).HookAngle1);
                // End 1 carries the hook type passed at creation.
                Assert.Equal(((DB.Element)hook).Id, RebarInSystem.GetHookTypeId(bars, 1)["ElementId"]);
                Assert.Equal(true, RebarInSystem.DoesBarExistAtPosition(bars, 0)["bool"]);
                // A position equal to the count is one past the last bar, so no bar exists there.
                Assert.Equal(false, RebarInSystem.DoesBarExistAtPosition(bars, bars.NumberOfBarPositions)["bool"]);

                RebarInSystem.SetPresentationMode(bars, plan, Structure.RebarPresentationMode.Middle);
                Assert.Equal(Structure.RebarPresentationMode.Middle, bars.GetPresentationMode(plan));
                Assert.Same(bars, RebarInSystem.ClearPresentationMode(bars, plan)["RebarInSystem"]);
                Assert.Equal(Structure.RebarPresentationMode.All, bars.GetPresentationMode(plan));
                // Hiding bar 2 in the plan leaves its neighbour, bar 1, shown.
                RebarInSystem.SetBarHiddenStatus(bars, plan, 2, true);
                Assert.True(bars.IsBarHidden(plan, 2) && !bars.IsBarHidden(plan, 1));
                RebarInSystem.SetSolidInView(bars, View, true);
                RebarInSystem.SetUnobscuredInView(bars, plan, true);
                Assert.True(bars.IsSolidInView(View) && bars.IsUnobscuredInView(plan));
                RebarInSystem.SetScheduleMark(bars, "S1");
                Assert.Equal("S1", RebarInSystem.GetScheduleMark(bars)["string"]);
            }
            // A presentation mode in the 3D view is refused, here given as the string "Middle".
            Assert.Throws<ArgumentException>(() => RebarInSystem.SetPresentationMode(areaBars, View, "Middle"));
        }

        [Fact]
        public void TheDefaultTypeIsTakenWhenNoneIsGiven()
        {
            // Two areas made without a type share one default type, and only one
            // AreaReinforcementType element exists afterwards.
            var first = Area();
            var second = Area();
            Assert.Equal(first.AreaReinforcementType.Id, second.AreaReinforcementType.Id);
            Assert.Single(new DB.FilteredElementCollector(Doc).OfClass(typeof(Structure.AreaReinforcementType)));
            // The curve-sketched overload with a null type takes that same default.
            var fromCurves = ServiceAreaReinforcement.Create(Doc, Floor, new List<DS.Curve> { DSLine(0, 0, 1000, 0), DSLine(1000, 0, 1000, 500) }, null, X, BarType, null);
            Assert.Equal(first.AreaReinforcementType.Id, fromCurves.AreaReinforcementType.Id);

            // The default path type is made first, and a path made with no type then uses it
            // instead of adding another.
            var pathTypeId = ServicePathReinforcementType.CreateDefaultPathReinforcementType(Doc);
            Assert.Equal(pathTypeId, Path().PathReinforcementType.Id);
        }

        [Fact]
        public void OffsetsAreMillimetresAtTheNodesAndFeetInRevit()
        {
            var area = Area();
            var path = Path();
            // 304.8, 76.2 and 152.4 mm are exactly 1, 0.25 and 0.5 ft, which is what the Revit
            // properties must hold after rounding to nine places.
            ServiceAreaReinforcement.AdditionalTopCoverOffset(Doc, area, 304.8);
            ServiceAreaReinforcement.AdditionalBottomCoverOffset(Doc, area, 76.2);
            ServicePathReinforcement.AdditionalOffset(Doc, path, 152.4);
            Assert.Equal((1.0, 0.25, 0.5), (Math.Round(area.AdditionalTopCoverOffset, 9), Math.Round(area.AdditionalBottomCoverOffset, 9), Math.Round(path.AdditionalOffset, 9)));
            // The service getters convert back, returning millimetres.
            Assert.Equal(76.2, ServiceAreaReinforcement.AdditionalBottomCoverOffset(Doc, area), 9);
            Assert.Equal(152.4, ServicePathReinforcement.AdditionalOffset(Doc, path), 9);
        }

        [Fact]
        public void SolidAndUnobscuredReachEveryBarOfTheSystem()
        {
            var area = Area();
            var path = Path();
            var plan = Plan();
            ServiceAreaReinforcement.SetSolidInView(Doc, area, View, true);
            ServiceAreaReinforcement.SetUnobscuredInView(Doc, area, plan, true);
            ServicePathReinforcement.SetSolidInView(Doc, path, View.Id, true);
            ServicePathReinforcement.SetUnobscuredInView(Doc, path, plan, true);
            var bars = ServiceAreaReinforcement.GetRebarInSystem(Doc, area).Concat(ServicePathReinforcement.GetRebarInSystem(Doc, path)).ToList();
            // Five bar sets: the area's four layers, then the path's single one.
            Assert.Equal(5, bars.Count);
            // Unobscured was set only in the plan, so every bar must still be obscured in the 3D
            // View.
            Assert.All(bars, b => Assert.True(b.IsSolidInView(View) && b.IsUnobscuredInView(plan) && !b.IsUnobscuredInView(View)));

            ServiceAreaReinforcement.SetSolidInView(Doc, area, View, false);
            // Take(4) picks the area's bars, since they come first in the concatenation; turning
            // solid off reaches all of them.
            Assert.All(bars.Take(4), b => Assert.False(b.IsSolidInView(View)));
            // Solid display is a 3D-view setting, so asking for it in a plan view throws.
            Assert.Throws<ArgumentException>(() => ServiceAreaReinforcement.SetSolidInView(Doc, area, plan, true));
        }

        [Fact]
        public void AHostThatIsNoElementIsRefusedByName()
        {
            // A string host is refused with ParamName "hostElement", the parameter name that
            // Floor.Host reports.
            var none = Assert.Throws<ArgumentException>(() => ServiceAreaReinforcement.Create(Doc, "Floor", X, BarType, null));
            Assert.Equal("hostElement", none.ParamName);
            // An integer host, a Dynamo line and the 3D View, which is an element but not a floor,
            // are each refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => ServiceAreaReinforcement.Create(Doc, 999, X, null, BarType, null));
            Assert.Throws<ArgumentException>(() => ServicePathReinforcement.Create(Doc, DSLine(0, 0, 1, 0), new List<object> { DSLine(0, 0, 1, 0) },
                false, null, BarType, null, null));
            Assert.Throws<ArgumentException>(() => ServiceAreaReinforcement.Create(Doc, View, X, BarType, null));
        }
    }
}
