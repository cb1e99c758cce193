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

var doc = new DB.Document();
DocumentManager.Instance.CurrentDBDocument = doc;

DB.Floor floor;
DB.View3D view;
using (var model = new DB.Transaction(doc, "What the model holds"))
{
    model.Start();
    var corners = new[] { new DB.XYZ(0, 0, 0), new DB.XYZ(10, 0, 0), new DB.XYZ(10, 6, 0), new DB.XYZ(0, 6, 0) };
    var profile = DB.CurveLoop.Create(Enumerable.Range(0, 4)
        .Select(i => (DB.Curve)DB.Line.CreateBound(corners[i], corners[(i + 1) % 4])).ToList());
    floor = DB.Floor.Create(doc, new List<DB.CurveLoop> { profile }, DB.ElementId.InvalidElementId, DB.ElementId.InvalidElementId);
    view = DB.View3D.CreateIsometric(doc, DB.ElementId.InvalidElementId);
    model.Commit();
}
Console.WriteLine($"Model: {floor}, {view}");

Print("Initializer.DBDocument", CaribouReinforcement.System.Initializer.DBDocument(null));
Print("Options.RebarStyle.Standard", Options.RebarStyle.Standard());
Print("Options.RebarHookOrientation.Left", Options.RebarHookOrientation.Left());
Print("Options.RebarLayoutRule.MaximumSpacing", Options.RebarLayoutRule.MaximumSpacing());

var hookType = RebarHookType.Methods.Create(90, 12);
Print("RebarHookType.Create(90, 12)", hookType);
var coverType = RebarCoverType.Create("Cover 25", 0.082);
Print("RebarCoverType.Create(\"Cover 25\", 0.082)", coverType);
Print("RebarCoverType.GetCoverDistance", RebarCoverType.GetCoverDistance(coverType["RebarCoverType"]));

var fabricAreaType = Fabrics.FabricArea.FabricAreaType.CreateDefault();
Print("FabricAreaType.CreateDefault", fabricAreaType);
var fabricSheetType = Fabrics.FabricSheetType.Methods.CreateDefault();
Print("FabricSheetType.CreateDefault", fabricSheetType);
Print("FabricSheetType.OverallLength", Fabrics.FabricSheetType.Properties.OverallLength(fabricSheetType["FabricSheetType"]));
Print("FabricSheetType.OverallWidth", Fabrics.FabricSheetType.Properties.OverallWidth(fabricSheetType["FabricSheetType"]));
var fabricArea = Fabrics.FabricArea.Methods.Create(floor, Autodesk.DesignScript.Geometry.Vector.ByCoordinates(1, 0, 0),
    fabricAreaType["FabricAreaType"], fabricSheetType["FabricSheetType"]);
Print("FabricArea.Create(floor, X, ...)", fabricArea);
Print("FabricArea.GetFabricSheets", Fabrics.FabricArea.Methods.GetFabricSheets(fabricArea["FabricArea"]));

static void Print<T>(string node, IDictionary<string, T> outputs)
{
    Console.WriteLine(node);
    foreach (var output in outputs)
        Console.WriteLine($"  {output.Key}: {Describe(output.Value)}");
}

static string Describe(object value) => value switch
{
    null => "null",
    string text => $"\"{text}\"",
    IEnumerable items => "[" + string.Join(", ", items.Cast<object>().Select(Describe)) + "]",
    _ => value.ToString(),
};
