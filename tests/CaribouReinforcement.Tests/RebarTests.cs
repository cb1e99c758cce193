/*
 * Tests for the Rebar, RebarShape and RebarBendData wrapper nodes, run against a live Revit model
 * whose Doc, Floor, View and BarType come from the ModelTest base. Each test builds bars through
 * the wrappers and then checks the result against the Revit API directly. Wrapper inputs and
 * outputs are in millimetres, and the raw Revit values are in feet. The Spacing helper turns feet
 * back into millimetres by multiplying by 304.8.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BLSystemReinforcement.RevitWrappers;
using Xunit;
using DB = Autodesk.Revit.DB;
using DS = Autodesk.DesignScript.Geometry;
using Structure = Autodesk.Revit.DB.Structure;

namespace CaribouReinforcement.Tests
{
    public class RebarTests : ModelTest
    {
        /// <summary>
        /// Builds Dynamo points in millimetres, with z defaulting to 0 so the test geometry stays
        /// in the XY plane unless a height is given.
        /// </summary>
        static DS.Point P(double x, double y, double z = 0) => DS.Point.ByCoordinates(x, y, z);
        static DS.Line DSLine(DS.Point a, DS.Point b) => DS.Line.ByStartPointEndPoint(a, b);
        /// <summary>
        /// The +Y vector, passed to every creation call here as the set normal, so bar sets are
        /// laid out along +Y.
        /// </summary>
        static readonly DS.Vector Up = DS.Vector.ByCoordinates(0, 1, 0);

        /// <summary>An L-shaped bar from (0,0) to (3048,0) to (3048,1524) mm, its set laid along +Y.</summary>
        Structure.Rebar LBar(object startHook = null, object endHook = null) =>
            (Structure.Rebar)Rebar.Methods.CreateFromCurves("Standard", BarType, startHook, endHook, Floor, Up,
                new List<object> { DSLine(P(0, 0), P(3048, 0)), DSLine(P(3048, 0), P(3048, 0, 1524)) }, "Left", "Right")["Rebar"];

        [Fact]
        public void ShapesAreListedWithTheirNamesAndFoundByExactName()
        {
            // Two L bars and one straight bar are made. The two L bars have the same geometry, so
            // together with the straight bar the test expects two shapes.
            LBar();
            Rebar.Methods.CreateFromCurves("Standard", BarType, null, null, Floor, Up, new List<object> { DSLine(P(0, 0), P(1000, 0)) }, "Left", "Left");
            LBar();
            // A bar refused for its host, or given no curves, adds no shape.
            var threeLines = new List<object> { DSLine(P(0, 0), P(1000, 0)), DSLine(P(1000, 0), P(1000, 1000)), DSLine(P(1000, 1000), P(0, 1000)) };
            // A view cannot host rebar, so the wrapper throws with ParamName "host".
            Assert.Equal("host", Assert.Throws<ArgumentException>(() => Rebar.Methods.CreateFromCurves("Standard", BarType, null, null, View, Up, threeLines, "Left", "Left")).ParamName);
            // An empty curve list throws with ParamName "curves".
            Assert.Equal("curves", Assert.Throws<ArgumentException>(() => Rebar.Methods.CreateFromCurves("Standard", BarType, null, null, Floor, Up, new List<object>(), "Left", "Left")).ParamName);
            var all = RebarShape.AllShapes();
            var shapes = ((IList<DB.Element>)all["AllShapes"]).ToList();
            var names = (List<string>)all["Names"];
            // The refused calls on the lines above added no shape, so the count stays at 2.
            Assert.Equal(2, shapes.Count);
            Assert.Equal(shapes.Select(s => s.Name), names);
            // ByName gives back the same element that AllShapes listed.
            Assert.Same(shapes[1], RebarShape.ByName(names[1])["Shape"]);
            // Lowercasing the name and adding "x" guarantees a mismatch, so the lookup returns
            // null instead of throwing.
            Assert.Null(RebarShape.ByName(names[1].ToLower() + "x")["Shape"]);
        }

        [Fact]
        public void RebarIsCreatedFromCurvesFromCurvesAndShapeFromAShapeAndFreeForm()
        {
            // A hook type with a 90-degree angle and a straight-line multiplier of 12, placed on
            // the start of the bar only.
            var hook = RebarHookType.Methods.Create(90, 12)["RebarHookType"];
            var fromCurves = LBar(hook, null);
            var bend = fromCurves.GetBendData();
            Assert.Equal(90, bend.HookAngle0);
            Assert.Equal(0, bend.HookAngle1);
            // The end-orientation argument "Right" from LBar is stored as HookOrient1.
            Assert.Equal(Structure.RebarHookOrientation.Right, bend.HookOrient1);
            Assert.Equal(Floor.Id, fromCurves.GetHostId());
            // This shape is reused below to place more bars.
            var shape = (Structure.RebarShape)Doc.GetElement(fromCurves.GetShapeId());

            var loop = new CurveLoopWrapper { CurveLoop = DB.CurveLoop.Create(new List<DB.Curve>
            {
                DB.Line.CreateBound(new DB.XYZ(0, 1, 0), new DB.XYZ(5, 1, 0)),
                DB.Line.CreateBound(new DB.XYZ(5, 1, 0), new DB.XYZ(5, 1, 2)),
            }) };
            // The curve loop is given directly in Revit feet, so its first segment measures 5
            // feet.
            var fromShape = (Structure.Rebar)Rebar.Methods.CreateFromCurvesAndShape(shape, BarType, null, null, Floor, Up, loop, "Left", "Left")["Rebar"];
            Assert.Equal(shape.Id, fromShape.GetShapeId());
            // The first centerline curve keeps the 5-foot length of the loop's first line.
            Assert.Equal(5, fromShape.GetCenterlineCurves(false, false, false, Structure.MultiplanarOption.IncludeAllMultiplanarCurves, 0)[0].Length, 9);

            // The origin (304.8, 304.8) mm becomes (1, 1, 0) in feet, which is where the first
            // curve is expected to start.
            var placed = (Structure.Rebar)Rebar.Methods.CreateFromRebarShape(shape.Id, BarType, Floor, P(304.8, 304.8), DS.Vector.ByCoordinates(0, 1, 0), DS.Vector.ByCoordinates(1, 0, 0))["Rebar"];
            var placedCurves = placed.GetCenterlineCurves(false, false, false, Structure.MultiplanarOption.IncludeAllMultiplanarCurves, 0);
            Assert.True(placedCurves[0].GetEndPoint(0).IsAlmostEqualTo(new DB.XYZ(1, 1, 0)));
            // The first segment runs 10 feet along +Y from the origin.
            Assert.True(placedCurves[0].GetEndPoint(1).IsAlmostEqualTo(new DB.XYZ(1, 11, 0)));

            var second = new CurveLoopWrapper { CurveLoop = DB.CurveLoop.Create(new List<DB.Curve> { DB.Line.CreateBound(new DB.XYZ(0, 2, 0), new DB.XYZ(3, 2, 0)) }) };
            // Two loops give a free-form bar with one position per loop.
            var freeForm = (Structure.Rebar)Rebar.Methods.CreateFreeForm(BarType, Floor.Id, new List<CurveLoopWrapper> { loop, second })["Rebar"];
            Assert.True(freeForm.IsRebarFreeForm());
            Assert.Equal(2, freeForm.NumberOfBarPositions);
            // Bar position 1 comes from the second loop, a single 3-foot line.
            Assert.Equal(3, freeForm.GetCenterlineCurves(false, false, false, Structure.MultiplanarOption.IncludeAllMultiplanarCurves, 1)[0].Length, 9);
            // No transaction stays open after the wrapper calls return.
            Assert.False(Doc.IsModifiable);
        }

        [Fact]
        public void PropertiesAreReadAndSet()
        {
            var bar = LBar();
            // The distribution type is set by its enum name and read back through the element id.
            Rebar.Properties.SetDistributionType(bar, "VaryingLength");
            Assert.Equal(Structure.DistributionType.VaryingLength, Rebar.Properties.GetDistributionType(bar.Id)["DistributionType"]);
            Rebar.Properties.SetIncludeFirstBar(bar, false);
            Rebar.Properties.SetIncludeLastBar(bar, false);
            Assert.Equal(false, Rebar.Properties.GetIncludeFirstBar(bar)["bool"]);
            Assert.Equal(false, Rebar.Properties.GetIncludeLastBar(bar)["bool"]);
            // The bar belongs to no group, so its group id is InvalidElementId.
            Assert.Equal(DB.ElementId.InvalidElementId, Rebar.Properties.GroupId(bar)["ElementId"]);
            Rebar.Properties.SetScheduleMark(bar, "B1");
            Assert.Equal("B1", Rebar.Properties.GetScheduleMark(bar)["string"]);
        }

        [Fact]
        public void SpacingsAreMillimetresBothWaysAndBarIIsISpacingsAlongTheNormal()
        {
            var bar = LBar();
            // A 1000 mm set at no more than 200 mm spacing makes 5 gaps, so 6 bars.
            Rebar.MethodsAccessors.SetLayoutAsMaximumSpacing(bar, 200, 1000, true, true, true);
            Assert.Equal(6, bar.NumberOfBarPositions);
            // At 300 mm the set needs ceil(1000 / 300) = 4 gaps, so 5 bars.
            Rebar.Properties.SetMaxSpacing(bar, 300);
            Assert.Equal(300, (double)Rebar.Properties.GetMaxSpacing(bar)["double"], 9);
            Assert.Equal(5, bar.NumberOfBarPositions);

            // With the first flag false the set lies against the +Y normal. Four bars at 250 mm
            // put the bar at index 3 at y = −750.
            Rebar.MethodsAccessors.SetLayoutAsNumberWithSpacing(bar, 4, 250, false, true, true);
            // The curves come back as Dynamo curves in millimetres.
            var third = (List<DS.Curve>)Rebar.Methods.CenterlineCurves(bar, false, false, false, "IncludeAllMultiplanarCurves", 3)["Curves"];
            Assert.Equal(-750, third[0].StartPoint.Y, 9);
            // The set is only moved sideways, so the bar keeps its L shape: the first segment ends
            // at x = 3048 and the second at z = 1524.
            Assert.Equal(3048, third[0].EndPoint.X, 9);
            Assert.Equal(1524, third[1].EndPoint.Z, 9);
        }

        [Fact]
        public void ViewsKeepPresentationHiddenBarsSolidAndUnobscured()
        {
            var bar = LBar();
            // A plan view is created so presentation modes can be tested on a view that accepts
            // them.
            var plan = Model(() => DB.ViewPlan.Create(Doc, DB.ElementId.InvalidElementId, DB.ElementId.InvalidElementId));
            // The test's View does not accept a presentation mode, while the plan does.
            Assert.Equal(false, Rebar.Methods.CanApplyPresentationMode(bar, View)["Bool"]);
            Assert.Equal(true, Rebar.Methods.CanApplyPresentationMode(bar, plan)["Bool"]);
            Rebar.Methods.SetPresentationMode(bar, plan, Structure.RebarPresentationMode.FirstLast);
            Assert.Equal(Structure.RebarPresentationMode.FirstLast, bar.GetPresentationMode(plan));
            Rebar.Methods.ClearPresentationMode(bar, plan);
            // Clearing the mode returns the plan to All.
            Assert.Equal(Structure.RebarPresentationMode.All, bar.GetPresentationMode(plan));
            // A mode given as a string is still refused for a view that cannot take it.
            Assert.Throws<ArgumentException>(() => Rebar.Methods.SetPresentationMode(bar, View, "Middle"));

            Rebar.Methods.SetSolidInView(bar, View, true);
            // This overload takes the view's id instead of the view.
            Rebar.Methods.SetUnobscuredInView(bar, View.Id, true);
            Assert.True(bar.IsSolidInView(View) && bar.IsUnobscuredInView(View));
            // Unobscured is set per view, so the plan view is unaffected.
            Assert.False(bar.IsUnobscuredInView(plan));
        }

        [Fact]
        public void BarHiddenStatusHidesTheBarItsIndexNames()
        {
            var bar = LBar();
            // Three bars, so the valid indices are 0 to 2.
            Rebar.MethodsAccessors.SetLayoutAsFixedNumber(bar, 3, 600, true, true, true);
            Rebar.Methods.SetBarHiddenStatus(bar, View, 2, true);
            // Only bar 2, the index that was passed, is hidden.
            Assert.Equal(new[] { false, false, true }, Enumerable.Range(0, 3).Select(i => bar.IsBarHidden(View, i)));
            Rebar.Methods.SetBarHiddenStatus(bar, View, 2, false);
            Assert.False(bar.IsBarHidden(View, 2));
            // Index 3 is past the last bar and throws ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => Rebar.Methods.SetBarHiddenStatus(bar, View, 3, true));
        }

        [Fact]
        public void GeometryIsReadAndTheFiveLayoutRulesLayTheSet()
        {
            var bar = LBar();
            Assert.IsType<Structure.RebarBendData>(Rebar.Methods.GetBendData(bar)["RebarBendData"]);
            var driving = (List<DS.Curve>)Rebar.MethodsAccessors.ComputeDrivingCurves(bar)["Curves"];
            // The driving curves are the two L legs in millimetres, rounded to strip
            // floating-point noise.
            Assert.Equal(new[] { 3048.0, 1524 }, driving.Select(c => Math.Round(c.Length, 6)));

            // Five bars over 1200 mm make 4 gaps of 300 mm. The first bar is excluded, so there is
            // no bar at position 0.
            Rebar.MethodsAccessors.SetLayoutAsFixedNumber(bar, 5, 1200, true, false, true);
            Assert.Equal((5, 300.0), (bar.NumberOfBarPositions, Math.Round(Spacing(bar), 9)));
            Assert.False(bar.DoesBarExistAtPosition(0));
            var path = (DS.Curve)Rebar.MethodsAccessors.GetDistributionPath(bar)["Line"];
            // The distribution path spans the whole 1200 mm along +Y.
            Assert.Equal(1200, path.Length, 9);
            Assert.Equal(1200, path.EndPoint.Y, 9);

            // At most 250 mm over 1000 mm gives 4 gaps of 250, so 5 bars.
            Rebar.MethodsAccessors.SetLayoutAsMaximumSpacing(bar, 250, 1000, true, true, true);
            Assert.Equal((5, 250.0), (bar.NumberOfBarPositions, Math.Round(Spacing(bar), 9)));
            // A clear spacing of 190 mm plus the 10 mm bar diameter gives at least 200 mm centre
            // to centre, so 5 gaps and 6 bars.
            Rebar.MethodsAccessors.SetLayoutAsMinimumClearSpacing(bar, 190, 1000, true, true, true);
            Assert.Equal((6, 200.0), (bar.NumberOfBarPositions, Math.Round(Spacing(bar), 9)));
            Rebar.MethodsAccessors.SetLayoutAsNumberWithSpacing(bar, 3, 150, true, true, true);
            Assert.Equal((3, 150.0), (bar.NumberOfBarPositions, Math.Round(Spacing(bar), 9)));
            Assert.Equal(Structure.RebarLayoutRule.NumberWithSpacing, bar.LayoutRule);
            // A single layout leaves exactly one bar position.
            Rebar.MethodsAccessors.SetLayoutAsSingle(bar);
            Assert.Equal((Structure.RebarLayoutRule.Single, 1), (bar.LayoutRule, bar.NumberOfBarPositions));
        }

        /// <summary>The distance in mm between the first two bars of the set.</summary>
        static double Spacing(Structure.Rebar bar) =>
            (bar.GetCenterlineCurves(false, false, false, Structure.MultiplanarOption.IncludeAllMultiplanarCurves, 1)[0].GetEndPoint(0)
            - bar.GetCenterlineCurves(false, false, false, Structure.MultiplanarOption.IncludeAllMultiplanarCurves, 0)[0].GetEndPoint(0)).GetLength() * 304.8;

        [Fact]
        public void BendDataIsMadeAndEditedInMillimetresAndDegrees()
        {
            // Default bend data has no bar type behind it, so its diameter is 0.
            Assert.Equal(0.0, RebarBendData.BarDiameter(RebarBendData.CreateDefault()["RebarBendData"])["double<mm>"]);
            var hook = RebarHookType.Methods.Create(135, 6)["RebarHookType"];
            // The 10 mm BarType with a multiplier of 6 gives a hook length of 6 × 10 = 60 mm.
            var data = RebarBendData.Create(BarType, hook, null, "StirrupTie", "Right", 1)["RebarBendData"];
            Assert.Equal(10, (double)RebarBendData.BarDiameter(data)["double<mm>"], 9);
            Assert.Equal(20, (double)RebarBendData.BendRadius(data)["double<mm>"], 9);
            // Angles are read through the "double<mm>" port as well, but come back as whole
            // degrees.
            Assert.Equal(135, RebarBendData.HookAngle0(data)["double<mm>"]);
            Assert.Equal(0, RebarBendData.HookAngle01(data)["double<mm>"]);
            Assert.Equal(60, (double)RebarBendData.HookLength0(data)["double<mm>"], 9);
            Assert.Equal(Structure.RebarHookOrientation.Right, RebarBendData.HookOrientation0(data)["RebarHookOrientation"]);
            Assert.Equal(Structure.RebarHookOrientation.Left, RebarBendData.HookOrientation1(data)["RebarHookOrientation"]);

            // Each setter overload changes the data in place and returns the same object, so the
            // later reads see every edit.
            Assert.Same(data, RebarBendData.BarDiameter(data, 16)["RebarBendData"]);
            RebarBendData.BendRadius(data, 32);
            RebarBendData.HookAngle0(data, 90);
            RebarBendData.HookAngle1(data, 180);
            RebarBendData.HookBendRadius(data, 25);
            RebarBendData.HookLength0(data, 100);
            RebarBendData.HookLength1(data, 120);
            // Orientation can be set either by enum name or by enum value.
            RebarBendData.HookOrientation0(data, "Left");
            RebarBendData.HookOrientation1(data, Structure.RebarHookOrientation.Right);
            // Doubles are rounded to 9 places before comparing. Angles and orientations are
            // compared as they are, so the angles must be the ints 90 and 180.
            Assert.Equal(new object[] { 16.0, 32.0, 90, 180, 25.0, 100.0, 120.0, Structure.RebarHookOrientation.Left, Structure.RebarHookOrientation.Right },
                new[]
                {
                    RebarBendData.BarDiameter(data)["double<mm>"], RebarBendData.BendRadius(data)["double<mm>"],
                    RebarBendData.HookAngle0(data)["double<mm>"], RebarBendData.HookAngle01(data)["double<mm>"],
                    RebarBendData.HookBendRadius(data)["double<mm>"], RebarBendData.HookLength0(data)["double<mm>"],
                    RebarBendData.HookLength1(data)["double<mm>"], RebarBendData.HookOrientation0(data)["RebarHookOrientation"],
                    RebarBendData.HookOrientation1(data)["RebarHookOrientation"],
                }.Select(v => v is double d ? Math.Round(d, 9) : v));
        }
    }
}
