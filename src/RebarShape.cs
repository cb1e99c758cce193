/*
 * Lists and looks up rebar shape elements in the current document by collecting every element of
 * the Revit RebarShape class.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.DesignScript.Runtime;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using CaribouReinforcement.System;

public static class RebarShape
{
    [IsVisibleInDynamoLibrary(false)]
    static RebarShape()
    {
    }

    /// <summary>
    /// Fetches all the RebarShape element in the given document.
    /// </summary>
    [MultiReturn(new []{"AllShapes", "Names"})]
    [IsVisibleInDynamoLibrary(true)]
    public static Dictionary<string, object> AllShapes()
    {
        var collector = new FilteredElementCollector(Initializer.Document);
        // The Revit type is fully qualified because this static class is also named RebarShape and
        // would shadow it otherwise.
        var rebarShapes = collector.OfClass(typeof(Autodesk.Revit.DB.Structure.RebarShape)).ToElements();
        // Names are projected from the same collection, so AllShapes and Names line up index for
        // index.
        var names = rebarShapes.Select(x => x.Name).ToList();

        return new Dictionary<string, object>
        {
            {"AllShapes", rebarShapes},
            {"Names", names}
        };
    }

    [MultiReturn(new[] { "Shape" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> ByName(string name)
    {
        var collector = new FilteredElementCollector(Initializer.Document);
        // Matching is exact and case-sensitive, and the first hit in collector order wins. With no
        // match, the Shape output is null.
        var shape = collector.OfClass(typeof(Autodesk.Revit.DB.Structure.RebarShape)).Where(x => x.Name == name).FirstOrDefault();

        return new Dictionary<string, object>
        {
            {"Shape", shape}
        };
    }
}
