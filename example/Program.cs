// The start. Dynamo for Revit would load the node library and call its methods on the open
// model; neither host runs here, so this does their part: it makes a document on the Revit
// stand-in, makes it current as the host does, adds what a model would already hold, then calls
// nodes in the order a graph would and prints what each returns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RevitServices.Persistence;
using DB = Autodesk.Revit.DB;
using DS = Autodesk.DesignScript.Geometry;
using Wrappers = BLSystemReinforcement.RevitWrappers;

// The node calls below are never handed a document, so it is made current before the first of
// them.
var doc = new DB.Document();
DocumentManager.Instance.CurrentDBDocument = doc;

DB.Floor floor;
DB.View3D view;
Autodesk.Revit.DB.Structure.RebarBarType barType;
// Making the elements needs an open transaction, since the stub document throws on adding an
// element with none open. The using block closes it even if a create call throws, so later
// transactions can still start.
using (var model = new DB.Transaction(doc, "What the model holds"))
{
    model.Start();
    // Revit coordinates, which are in feet, unlike the millimetre node inputs below: a 10 by 6
    // rectangle.
    var corners = new[] { new DB.XYZ(0, 0, 0), new DB.XYZ(10, 0, 0), new DB.XYZ(10, 6, 0), new DB.XYZ(0, 6, 0) };
    // The modulo closes the loop: for i = 3 the last line runs from corners[3] back to corners[0].
    // The cast makes the list one of DB.Curve.
    var profile = DB.CurveLoop.Create(Enumerable.Range(0, 4)
        .Select(i => (DB.Curve)DB.Line.CreateBound(corners[i], corners[(i + 1) % 4])).ToList());
    floor = DB.Floor.Create(doc, new List<DB.CurveLoop> { profile }, DB.ElementId.InvalidElementId, DB.ElementId.InvalidElementId);
    view = DB.View3D.CreateIsometric(doc, DB.ElementId.InvalidElementId);
    barType = Autodesk.Revit.DB.Structure.RebarBarType.Create(doc);
    model.Commit();
}
// Prints each element's ToString, to show what the model holds before any node runs.
Console.WriteLine($"Model: {floor}, {view}, {barType}");

Print("Initializer.DBDocument", CaribouReinforcement.System.Initializer.DBDocument(null));
Print("Options.RebarStyle.Standard", Options.RebarStyle.Standard());
Print("Options.RebarHookOrientation.Left", Options.RebarHookOrientation.Left());
Print("Options.RebarLayoutRule.MaximumSpacing", Options.RebarLayoutRule.MaximumSpacing());

// Each node returns a dictionary of named outputs; later calls take a value out by its output
// name, as with hookType["RebarHookType"].
var hookType = RebarHookType.Methods.Create(90, 12);
Print("RebarHookType.Create(90, 12)", hookType);
// 0.082 ft is about 25 mm (0.082 × 304.8 = 24.99), hence the name.
var coverType = RebarCoverType.Create("Cover 25", 0.082);
Print("RebarCoverType.Create(\"Cover 25\", 0.082)", coverType);
Print("RebarCoverType.GetCoverDistance", RebarCoverType.GetCoverDistance(coverType["RebarCoverType"]));

// An L-shaped bar along the floor's edge (mm), hooked at its start, laid as a set of five.
var corner = DS.Point.ByCoordinates(3000, 0, 0);
// Both legs lie in the XZ plane, 3000 mm along X and then 1500 mm up Z; the normal (0, 1, 0) given
// below is perpendicular to that plane.
var legs = new List<object>
{
    DS.Line.ByStartPointEndPoint(DS.Point.ByCoordinates(0, 0, 0), corner),
    DS.Line.ByStartPointEndPoint(corner, DS.Point.ByCoordinates(3000, 0, 1500)),
};
// The hook type goes to the start only; the end gets null. The two "Left" strings are the hook
// orientations of start and end.
var rebar = Rebar.Methods.CreateFromCurves(Options.RebarStyle.Standard()["RebarStyle"], barType, hookType["RebarHookType"], null,
    floor, DS.Vector.ByCoordinates(0, 1, 0), legs, "Left", "Left");
Print("Rebar.Methods.CreateFromCurves", rebar);
Print("RebarShape.AllShapes", RebarShape.AllShapes());
// 800 mm at no more than 200 mm gives 4 spaces, so with first and last bars included there are 5
// positions, numbered 0 to 4.
Print("Rebar.MethodsAccessors.SetLayoutAsMaximumSpacing(200 mm over 800 mm)",
    Rebar.MethodsAccessors.SetLayoutAsMaximumSpacing(rebar["Rebar"], 200, 800, true, true, true));
// Bar 4 is therefore the last bar of the set laid out above.
Print("Rebar.Methods.CenterlineCurves(bar 4)", Rebar.Methods.CenterlineCurves(rebar["Rebar"], false, false, false, "IncludeAllMultiplanarCurves", 4));
Print("RebarBendData.HookAngle0", RebarBendData.HookAngle0(Rebar.Methods.GetBendData(rebar["Rebar"])["RebarBendData"]));

// A container on the floor with one item per bar of a curve loop collection, each item of the
// bar's shape, then its items read back.
Rebar.Methods.CreateFromCurves("Standard", barType, null, null, floor, DS.Vector.ByCoordinates(0, 1, 0),
    new List<object> { DS.Line.ByStartPointEndPoint(DS.Point.ByCoordinates(0, 0, 0), DS.Point.ByCoordinates(3000, 0, 0)) }, "Left", "Left");
// The shape is taken from the "Shape" output of the lookup.
var straightShape = RebarShape.ByName("Shape 02")["Shape"];
// Two loops, each a single 3000 mm line along X, one at y = 500 and one at y = 1000.
var loops = CurveUtils.UtilsCurveLoopWrapperCollection.Create()["CurveLoopWrapperCollection"];
// Outputs come back as object, so each wrapper is cast to the type Append expects.
foreach (var y in new[] { 500.0, 1000.0 })
    CurveUtils.UtilsCurveLoopWrapperCollection.Append((Wrappers.CurveLoopWrapperCollection)loops,
        (Wrappers.CurveLoopWrapper)CurveUtils.UtilsCurveLoopWrapper.FromDSCurves(new List<DS.Curve>
        {
            DS.Line.ByStartPointEndPoint(DS.Point.ByCoordinates(0, y, 0), DS.Point.ByCoordinates(3000, y, 0)),
        })["CurveLoopWrapper"]);
// The host is passed by id here, not as the element, and the normal (0, 0, 1) is perpendicular to
// the loops, which lie in the XY plane.
var container = RebarContainer.Quick.CreateFromHostCurveLoopCollectionAndShape(floor.Id, straightShape, barType, DS.Vector.ByCoordinates(0, 0, 1),
    (Wrappers.CurveLoopWrapperCollection)loops);
Print("RebarContainer.Quick.CreateFromHostCurveLoopCollectionAndShape", container);
Print("RebarContainer.Properties.ItemsCount", RebarContainer.Properties.ItemsCount(container["RebarContainerId"]));
// The item is read from the container's "RebarContainerId" output, at index 1.
var item = RebarContainer.Methods.GetRebarContainerItem(container["RebarContainerId"], 1)["RebarContainerItem"];
Print("RebarContainerItem.Methods.ComputeDrivingCurve(item 1)", RebarContainerItem.Methods.ComputeDrivingCurve(item));

// Area reinforcement on the floor's boundary (default type, major bars along X), its bars, and a
// path reinforcement along the floor's front edge (mm).
var area = AreaReinforcement.Methods.Create(floor, DS.Vector.ByCoordinates(1, 0, 0), barType, null);
Print("AreaReinforcement.Methods.Create (host boundary, default type)", area);
Print("AreaReinforcement.Methods.GetBoundaryCurves", AreaReinforcement.Methods.GetBoundaryCurves(area["AreaReinforcement"]));
var barsInSystem = AreaReinforcement.Methods.GetRebarInSystem(area["AreaReinforcement"]);
Print("AreaReinforcement.Methods.GetRebarInSystem", barsInSystem);
// The output holds a list typed as object, so it is cast to IList to take its first entry.
var topMajor = ((IList)barsInSystem["RebarInSystem"])[0];
Print("RebarInSystem.GetDistributionPath(top major)", RebarInSystem.GetDistributionPath(topMajor));
// With a value the node sets the offset (25 mm); the next call, without one, reads it back.
Print("AreaReinforcement.Properties.AdditionalTopCoverOffset(25 mm)", AreaReinforcement.Properties.AdditionalTopCoverOffset(area["AreaReinforcement"], 25));
Print("AreaReinforcement.Properties.AdditionalTopCoverOffset", AreaReinforcement.Properties.AdditionalTopCoverOffset(area["AreaReinforcement"]));
var path = PathReinforcement.Methods.Create(floor, new List<object> { DS.Line.ByStartPointEndPoint(DS.Point.ByCoordinates(0, 0, 0), DS.Point.ByCoordinates(3000, 0, 0)) },
    false, PathReinforcement.PathReinforcementType.CreateDefault()["PathReinforcementType"], barType, null, null);
Print("PathReinforcement.Methods.Create", path);
Print("PathReinforcement.Methods.GetRebarInSystem", PathReinforcement.Methods.GetRebarInSystem(path["PathReinforcement"]));
// Run last on the path, after its bars have been read.
Print("PathReinforcement.Methods.RemovePathReinforcementSystem", PathReinforcement.Methods.RemovePathReinforcementSystem(path["PathReinforcement"]));

var fabricAreaType = Fabrics.FabricArea.FabricAreaType.CreateDefault();
Print("FabricAreaType.CreateDefault", fabricAreaType);
var fabricSheetType = Fabrics.FabricSheetType.Methods.CreateDefault();
Print("FabricSheetType.CreateDefault", fabricSheetType);
// Both dimensions are read from the sheet type just made.
Print("FabricSheetType.OverallLength", Fabrics.FabricSheetType.Properties.OverallLength(fabricSheetType["FabricSheetType"]));
Print("FabricSheetType.OverallWidth", Fabrics.FabricSheetType.Properties.OverallWidth(fabricSheetType["FabricSheetType"]));
var fabricArea = Fabrics.FabricArea.Methods.Create(floor, Autodesk.DesignScript.Geometry.Vector.ByCoordinates(1, 0, 0),
    fabricAreaType["FabricAreaType"], fabricSheetType["FabricSheetType"]);
Print("FabricArea.Create(floor, X, ...)", fabricArea);
Print("FabricArea.GetFabricSheets", Fabrics.FabricArea.Methods.GetFabricSheets(fabricArea["FabricArea"]));

// Generic so that output dictionaries of any value type print the same way.
static void Print<T>(string node, IDictionary<string, T> outputs)
{
    Console.WriteLine(node);
    foreach (var output in outputs)
        Console.WriteLine($"  {output.Key}: {Describe(output.Value)}");
}

// The string case must come before IEnumerable, since a string is enumerable and would otherwise
// print as its characters; lists recurse, so nested lists print nested.
static string Describe(object value) => value switch
{
    null => "null",
    string text => $"\"{text}\"",
    IEnumerable items => "[" + string.Join(", ", items.Cast<object>().Select(Describe)) + "]",
    _ => value.ToString(),
};
