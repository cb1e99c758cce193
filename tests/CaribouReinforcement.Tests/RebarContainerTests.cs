/*
 * Tests the nodes that create rebar containers, fill them with items from curves, shapes and
 * existing bars, and read and set item layout, hooks, presentation and visibility. All of it runs
 * on ModelTest's floor, 3D view and bar type. Bar makes a single straight line in feet at a given
 * y, and most nodes return dictionaries keyed by port name. A container may be passed as an
 * ElementId, the element itself, or its id as a long or an int, and the tests use each form.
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
    public class RebarContainerTests : ModelTest
    {
        /// <summary>
        /// Bars from Bar run along X, so this normal lies perpendicular to them, and items spread
        /// along Y.
        /// </summary>
        static readonly DB.XYZ Up = DB.XYZ.BasisY;

        /// <summary>
        /// One straight bar from (0,y,0) to (length,y,0) in feet; the default 5 ft is 1524 mm, the
        /// length later checks expect.
        /// </summary>
        static CurveLoopWrapper Bar(double y, double length = 5) => new CurveLoopWrapper
        {
            CurveLoop = DB.CurveLoop.Create(new List<DB.Curve> { DB.Line.CreateBound(new DB.XYZ(0, y, 0), new DB.XYZ(length, y, 0)) }),
        };

        /// <summary>
        /// The host is given as an int id, cast down from the long id value.
        /// </summary>
        DB.ElementId NewContainer() => (DB.ElementId)RebarContainer.Methods.Create((int)Floor.Id.Value)["RebarContainerId"];

        Structure.RebarContainer Container(DB.ElementId id) => (Structure.RebarContainer)Doc.GetElement(id);

        /// <summary>A shape of one segment, as a first bar from curves leaves in the document.</summary>
        Structure.RebarShape Shape() =>
            (Structure.RebarShape)Doc.GetElement(((Structure.Rebar)Rebar.Methods.CreateFromCurves("Standard", BarType, null, null, Floor, Up,
                new List<object> { DB.Line.CreateBound(DB.XYZ.Zero, new DB.XYZ(3, 0, 0)) }, "Left", "Left")["Rebar"]).GetShapeId());

        [Fact]
        public void ContainersAreMadeFilledReadAndEmptied()
        {
            // A container of the default type, which the next line copies.
            var id = NewContainer();
            // Passing a type id makes a container of that type.
            var typed = (DB.ElementId)RebarContainer.Methods.Create((int)Floor.Id.Value, (int)Container(id).GetTypeId().Value)["RebarContainerId"];
            Assert.Equal(Container(id).GetTypeId(), Container(typed).GetTypeId());

            // A hook type made by its node, used only as a start hook below.
            var hook = RebarHookType.Methods.Create(90, 12)["RebarHookType"];
            // The hook goes at the start and none at the end; start and end orientations are given
            // by name.
            var fromCurves = (Structure.RebarContainerItem)RebarContainer.Methods.AppendItemFromCurves(id, "Standard", BarType, hook, null, Up, Bar(0), "Left", "Right")["RebarContainerItem"];
            Assert.Equal(((DB.Element)hook).Id, fromCurves.GetHookTypeId(0));
            // Making the shape also leaves a 3 ft Rebar in the document, and it is the only one
            // there.
            var shape = Shape();
            RebarContainer.Methods.AppendItemFromCurvesAndShape(id, shape, BarType, null, null, Up, Bar(1), "Left", "Left");
            // The same node accepts a CurveCollection as well as a CurveLoopWrapper.
            var bar = new CurveCollection { DB.Line.CreateBound(new DB.XYZ(0, 2, 0), new DB.XYZ(4, 2, 0)) };
            RebarContainer.Methods.AppendItemFromCurvesAndShape(id, shape, BarType, null, null, Up, bar, "Left", "Left");
            // First finds the 3 ft bar that Shape() left, since no other Rebar exists yet.
            var rebar = new DB.FilteredElementCollector(Doc).OfClass(typeof(Structure.Rebar)).First();
            var fromRebar = (Structure.RebarContainerItem)RebarContainer.Methods.AppendItemFromRebar(id, rebar)["RebarContainerItem"];
            // The item copied from that bar keeps its 3 ft centerline.
            Assert.Equal(3, fromRebar.GetCenterlineCurves(false, false, false)[0].Length, 9);
            // The origin is given in millimetres, so z = 304.8 places the driving curve at 1 ft.
            var placed = (Structure.RebarContainerItem)RebarContainer.Methods.AppendItemFromRebarShape(id, shape, BarType, DS.Point.ByCoordinates(0, 0, 304.8), DB.XYZ.BasisX, DB.XYZ.BasisY)["RebarContainerItem"];
            Assert.Equal(1, placed.ComputeDrivingCurves()[0].GetEndPoint(0).Z, 9);

            // Five items: one from curves, two from the shape, one from the bar, and one placed
            // from the shape.
            Assert.Equal(5, RebarContainer.Properties.ItemsCount(id)["ItemsCount"]);
            var items = (List<Structure.RebarContainerItem>)RebarContainer.Methods.GetRebarContainerItems(id)["RebarContainerItem"];
            // The indexed getter returns the same item object as the list.
            Assert.Same(items[4], RebarContainer.Methods.GetRebarContainerItem(id, 4)["RebarContainerItem"]);
            RebarContainer.Methods.RemoveItem(id, items[0]);
            // After removing the first item, the rest move down by one, so the old second item is
            // now at index 0.
            Assert.Same(items[1], RebarContainer.Methods.GetRebarContainerItem(id, 0)["RebarContainerItem"]);

            RebarContainer.Properties.SetScheduleMark(id, "C1");
            Assert.Equal("C1", RebarContainer.Properties.GetScheduleMark(id)["string"]);
            RebarContainer.Methods.SetItemHiddenStatus(id, View, 1, true);
            // Hiding is per item index and per view: only item 1 is hidden.
            Assert.True(Container(id).IsItemHidden(View, 1) && !Container(id).IsItemHidden(View, 0));
            RebarContainer.Methods.SetSolidInView(id, View, true);
            RebarContainer.Methods.SetUnobscuredInView(id, View, true);
            Assert.True(Container(id).IsSolidInView(View) && Container(id).IsUnobscuredInView(View));
            RebarContainer.Methods.ClearItems(id);
            // Clearing leaves the container empty but still in the document.
            Assert.Equal(0, RebarContainer.Properties.ItemsCount(id)["ItemsCount"]);
        }

        [Fact]
        public void QuickNodesMakeAContainerWithOneItemPerBarEachWithItsOwnNormal()
        {
            var shape = Shape();
            // The three loops and three normals pair by index, one normal per item.
            var loops = new CurveLoopWrapperCollection { Bar(0), Bar(1), Bar(2) };
            var normals = new NormalCollection { DB.XYZ.BasisY, DB.XYZ.BasisZ, DB.XYZ.BasisY.Negate() };
            // This overload takes the host by its ElementId.
            var id = (DB.ElementId)RebarContainer.Quick.CreateFromHostCurveLoopCollectionAndShape_NormalCol(Floor.Id, shape, BarType, normals, loops)["RebarContainerId"];
            var items = Container(id).ToList();
            Assert.Equal(3, items.Count);
            for (var i = 0; i < 3; i++)
            {
                // A layout of two bars one foot apart gives each item a distribution path to check
                // against its normal.
                items[i].SetLayoutAsNumberWithSpacing(2, 1, true, true, true);
                Assert.True(items[i].GetDistributionPath().Direction.IsAlmostEqualTo(normals[i]));
                // Each item's driving curve starts at its own bar's y, so item order follows loop
                // order.
                Assert.Equal(i, items[i].ComputeDrivingCurves()[0].GetEndPoint(0).Y, 9);
            }

            var bars = new CurveCollectionCollection { new CurveCollection { Bar(0).CurveLoop.First() }, new CurveCollection { Bar(1).CurveLoop.First() } };
            // The normal may also be a DesignScript vector; a collection of two bars gives two
            // items.
            var fromBars = (DB.ElementId)RebarContainer.Quick.CreateFromHostCurveCollectionCollectionAndShape(Floor, shape, BarType, DS.Vector.ByCoordinates(0, 0, 1), bars)["RebarContainerId"];
            Assert.Equal(2, Container(fromBars).ItemsCount);
            // A single loop, a single collection, and a collection holding one loop each make a
            // container with one item.
            Assert.Equal(1, Container((DB.ElementId)RebarContainer.Quick.CreateFromCurveLoopAndShape(Floor, shape, BarType, Up, Bar(3))["RebarContainerId"]).ItemsCount);
            Assert.Equal(1, Container((DB.ElementId)RebarContainer.Quick.CreateFromHostCurveCollectionAndShape(Floor, shape, BarType, Up, bars[0])["RebarContainerId"]).ItemsCount);
            Assert.Equal(1, Container((DB.ElementId)RebarContainer.Quick.CreateFromHostCurveLoopCollectionAndShape(Floor, shape, BarType, Up, new CurveLoopWrapperCollection { Bar(4) })["RebarContainerId"]).ItemsCount);
            var hook = RebarHookType.Methods.Create(90, 12)["RebarHookType"];
            // The hook is taken for the start and left null for the end.
            var hooked = (DB.ElementId)RebarContainer.Quick.CreateFromCurveLoopAndShape(Floor, shape, BarType, Up, Bar(5), hook, null)["RebarContainerId"];
            Assert.Equal(((DB.Element)hook).Id, Container(hooked).GetItem(0).GetHookTypeId(0));
            var single = (DB.ElementId)RebarContainer.Quick.CreateFromHostIndividualCurveAndShape(Floor, shape, BarType, Up, DS.Line.ByStartPointEndPoint(DS.Point.ByCoordinates(0, 0, 0), DS.Point.ByCoordinates(1000, 0, 0)))["RebarContainerId"];
            // Appending through the quick node returns the id of the same container it was given.
            Assert.Equal(single, RebarContainer.Quick.AppendItemFromCurvesAndShape(Container(single), shape, BarType, Up, bars[1])["RebarContainerId"]);
            Assert.Equal(2, Container(single).ItemsCount);
            // No orientation was given for the end, and it reads Left.
            Assert.Equal(Structure.RebarHookOrientation.Left, Container(single).GetItem(1).GetHookOrientation(1));

            // One normal for three loops does not match, so the node throws.
            Assert.Throws<ArgumentException>(() => RebarContainer.Quick.CreateFromHostCurveLoopCollectionAndShape_NormalCol(Floor, shape, BarType, new NormalCollection { Up }, loops));
        }

        [Fact]
        public void StopEvalCreatesNothing()
        {
            var shape = Shape();
            // Counted after Shape(), so the elements it creates are not part of the comparison.
            var before = new DB.FilteredElementCollector(Doc).Count();
            // With the stop flag set, the node returns a null id.
            Assert.Null(RebarContainer.Quick.CreateFromCurveLoopAndShape(Floor, shape, BarType, Up, Bar(0), true)["RebarContainerId"]);
            // The same holds with empty inputs, which are not checked for a matching count once
            // stopped.
            Assert.Null(RebarContainer.Quick.CreateFromHostCurveLoopCollectionAndShape_NormalCol(Floor, shape, BarType, new NormalCollection(), new CurveLoopWrapperCollection(), true)["RebarContainerId"]);
            // No element was added by either call.
            Assert.Equal(before, new DB.FilteredElementCollector(Doc).Count());
        }

        [Fact]
        public void HidingAllItemsReachesEveryItemAndTheContainerIsTakenAsIdOrElement()
        {
            var id = NewContainer();
            var shape = Shape();
            // The container is given as the element, then as its long id, then as its int id.
            RebarContainer.Methods.AppendItemFromCurvesAndShape(Container(id), shape, BarType, null, null, Up, Bar(0), "Left", "Left");
            RebarContainer.Methods.AppendItemFromCurvesAndShape(id.Value, shape, BarType, null, null, Up, Bar(1), "Left", "Left");
            RebarContainer.Methods.AppendItemFromCurvesAndShape((int)id.Value, shape, BarType, null, null, Up, Bar(2), "Left", "Left");
            // Hiding all items reaches each of the three.
            RebarContainer.Methods.SetAllItemHiddenStatus(id, View, true);
            Assert.All(Enumerable.Range(0, 3), i => Assert.True(Container(id).IsItemHidden(View, i)));

            // With three items, index 3 is out of range.
            Assert.Throws<ArgumentException>(() => RebarContainer.Methods.GetRebarContainerItem(id, 3));
            Assert.Throws<ArgumentException>(() => RebarContainer.Methods.SetItemHiddenStatus(id, View, -1, true));
            // The floor is not a container, so it is refused.
            Assert.Throws<ArgumentException>(() => RebarContainer.Properties.ItemsCount(Floor));
        }

        [Fact]
        public void ItemsAreReadAndSetThroughTheirNodes()
        {
            var id = NewContainer();
            var hook = RebarHookType.Methods.Create(135, 6)["RebarHookType"];
            // A stirrup bar, with no start hook and a 135° hook at the end.
            var item = RebarContainer.Methods.AppendItemFromCurves(id, "StirrupTie", BarType, null, hook, Up, Bar(0), "Left", "Right")["RebarContainerItem"];
            // Presentation modes apply to a plan view, made here in its own transaction.
            var plan = Model(() => DB.ViewPlan.Create(Doc, DB.ElementId.InvalidElementId, DB.ElementId.InvalidElementId));

            Assert.Equal(true, RebarContainerItem.Methods.CanUseHookType(item, hook)["Bool"]);
            // The bar type element is not a hook type.
            Assert.Equal(false, RebarContainerItem.Methods.CanUseHookType(item, BarType)["Bool"]);
            // The 3D view does not take a presentation mode.
            Assert.Equal(false, RebarContainerItem.Methods.CanApplyPresentationMode(item, View)["Bool"]);
            RebarContainerItem.Methods.SetPresentationMode(item, plan, "Middle");
            Assert.Equal(Structure.RebarPresentationMode.Middle, RebarContainerItem.Methods.GetPresentationMode(item, plan)["RebarPresentationMode"]);
            RebarContainerItem.Methods.ClearPresentationMode(item, plan);
            // Clearing the mode leaves the default, All.
            Assert.Equal(Structure.RebarPresentationMode.All, RebarContainerItem.Methods.GetPresentationMode(item, plan)["RebarPresentationMode"]);
            // End 1 carries the 135° hook that was given for the end.
            Assert.Equal(135, ((Structure.RebarBendData)RebarContainerItem.Methods.GetBendData(item)["RebarBendData"]).HookAngle1);
            Assert.Equal(Structure.RebarHookOrientation.Right, RebarContainerItem.Methods.GetHookOrientation(item, 1)["RebarHookOrientation"]);
            Assert.Equal(((DB.Element)hook).Id, RebarContainerItem.Methods.GetHookTypeId(item, 1)["ElementId"]);
            // The driving curve is the 5 ft bar, read back as 1524 mm.
            Assert.Equal(1524, ((List<DS.Curve>)RebarContainerItem.Methods.ComputeDrivingCurve(item)["Curves"]).Single().Length, 9);

            // Four positions over 900 mm, with the first bar excluded by the fourth argument.
            RebarContainerItem.Methods.SetLayoutAsFixedNumber(item, 4, 900, true, false, true);
            // Position 0 has no bar, because the first bar was left out.
            Assert.Equal(false, RebarContainerItem.Methods.DoesBarExistAtPosition(item, 0)["Bool"]);
            // The distribution path is as long as the 900 mm array length.
            Assert.Equal(900, ((DS.Curve)RebarContainerItem.Methods.GetDistributionPath(item)["Line"]).Length, 9);
            RebarContainerItem.Methods.SetBarHiddenStatus(item, View, 3, true);
            // Only bar 3 was hidden, so bar 2 stays visible.
            Assert.Equal(new object[] { false, true }, new[] { RebarContainerItem.Methods.IsBarHidden(item, View, 2)["Bool"], RebarContainerItem.Methods.IsBarHidden(item, View, 3)["Bool"] });
            RebarContainerItem.Methods.SetLayoutAsMaximumSpacing(item, 250, 1000, true, true, true);
            // The maximum spacing given, 250 mm, is read back through feet.
            Assert.Equal(250, (double)RebarContainerItem.Properties.GetMaxSpacing(item)["double"], 9);
            Assert.Equal(Structure.RebarLayoutRule.MaximumSpacing, ((Structure.RebarContainerItem)item).LayoutRule);
            RebarContainerItem.Methods.SetLayoutAsNumberWithSpacing(item, 3, 100, true, true, true);
            // The multiplanar option can be given by name or left out; either way the result is
            // the one 5 ft line.
            Assert.Equal(1524, ((List<DS.Curve>)RebarContainerItem.Methods.GetCenterlineCurves(item, false, false, false, "IncludeOnlyPlanarCurves")["Curves"]).Single().Length, 9);
            Assert.Single((List<DS.Curve>)RebarContainerItem.Methods.GetCenterlineCurves(item, false, false, false)["Curves"]);
            RebarContainerItem.Methods.SetLayoutAsSingle(item);
            // A single layout leaves one bar position.
            Assert.Equal(1, ((Structure.RebarContainerItem)item).NumberOfBarPositions);

            RebarContainerItem.Properties.SetMaxSpacing(item, 300);
            RebarContainerItem.Properties.SetMultiplanarDepth(item, 150);
            RebarContainerItem.Properties.SetPitch(item, 75);
            RebarContainerItem.Properties.SetTopFinishingTurns(item, 2);
            // Each setter takes millimetres and each getter returns them, except the finishing
            // turns, which are a plain count.
            Assert.Equal(300, (double)RebarContainerItem.Properties.GetMaxSpacing(item)["double"], 9);
            Assert.Equal(150, (double)RebarContainerItem.Properties.GetMultiplanarDepth(item)["double"], 9);
            Assert.Equal(75, (double)RebarContainerItem.Properties.GetPitch(item)["double"], 9);
            Assert.Equal(2, RebarContainerItem.Properties.GetTopFinishingTurns(item)["int"]);
        }
    }
}
