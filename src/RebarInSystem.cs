/*
 * Dynamo nodes over RebarInSystem objects. They query bend data, centerline curves, the
 * distribution path, hook type ids, bar existence and the schedule mark, and they change per-view
 * presentation, bar visibility, solid and unobscured display, and the schedule mark. Each node
 * hands Initializer.Document and its arguments to ServiceRebarInSystem and does no checking of its
 * own. Query nodes wrap the service result under their MultiReturn key. Mutating nodes return the
 * same RebarInSystem reference they received, so a graph can run several changes in sequence and
 * pass the element on.
 */
using System.Collections.Generic;
using Autodesk.DesignScript.Geometry;
using Autodesk.DesignScript.Runtime;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using CaribouReinforcement.System;
using ServiceReinforcement;

public static class RebarInSystem
{
    [IsVisibleInDynamoLibrary(false)]
    static RebarInSystem()
    {
    }

    [MultiReturn(new[] { "RebarInSystem" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> ClearPresentationMode(object RebarInSystem, object View)
    {
        // The view argument scopes the change. This node pairs with SetPresentationMode below.
        ServiceRebarInSystem.ClearPresentationMode(Initializer.Document, RebarInSystem, View);

        return new Dictionary<string, object>
        {
            {"RebarInSystem", RebarInSystem}
        };
    }

    [MultiReturn(new[] { "bool" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> DoesBarExistAtPosition(object RebarInSystem, int index)
    {
        // The index is passed on unchecked. What an out-of-range index produces is decided by the
        // service.
        var val = ServiceRebarInSystem.DoesBarExistAtPosition(Initializer.Document, RebarInSystem, index);

        return new Dictionary<string, object>
        {
            {"bool", val}
        };
    }

    [MultiReturn(new[] { "RebarBendData" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> GetBendData(object RebarInSystem)
    {
        // The key matches the name the RebarBendData getter nodes accept, so this output can be
        // wired straight into them.
        var rebarBendData = ServiceRebarInSystem.GetBendData(Initializer.Document, RebarInSystem);

        return new Dictionary<string, object>
        {
            {"RebarBendData", rebarBendData }
        };
    }

    [MultiReturn(new[] { "CenterlineCurves" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> GetCenterlineCurves(object RebarInSystem, bool AdjustForSelfIntersection, bool SuppressHooks, bool SuppressBendRadius)
    {
        // The three flags are forwarded in the order self-intersection adjustment, hook
        // suppression, bend radius suppression. Swapping parameters here would silently swap their
        // meanings, because all three are bool.
        var centerlineCurves = ServiceRebarInSystem.GetCenterlineCurves(Initializer.Document, RebarInSystem, AdjustForSelfIntersection, SuppressHooks, SuppressBendRadius);

        return new Dictionary<string, object>
        {
            {"CenterlineCurves", centerlineCurves }
        };
    }

    [MultiReturn(new[] { "Line" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> GetDistributionPath(object RebarInSystem)
    {
        // The output is keyed Line. The value is whatever path object the service builds.
        var path = ServiceRebarInSystem.GetDistributionPath(Initializer.Document, RebarInSystem);

        return new Dictionary<string, object>
        {
            {"Line", path }
        };
    }

    [MultiReturn(new[] { "ElementId" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> GetHookTypeId(object RebarInSystem, int End)
    {
        // End is passed as given to pick which hook's type id to read. The result is an ElementId,
        // not the hook type element.
        var result = ServiceRebarInSystem.GetHookTypeId(Initializer.Document, RebarInSystem, End);

        return new Dictionary<string, object>
        {
            {"ElementId", result }
        };
    }

    [MultiReturn(new[] { "RebarInSystem" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> SetBarHiddenStatus(object RebarInSystem, object View, int BarIndex, bool Hide)
    {
        // BarIndex picks one bar and Hide sets its hidden state in the supplied view. The index is
        // not range-checked here.
        ServiceRebarInSystem.SetBarHiddenStatus(Initializer.Document, RebarInSystem, View, BarIndex, Hide);

        return new Dictionary<string, object>
        {
            {"RebarInSystem", RebarInSystem }
        };
    }

    [MultiReturn(new[] { "RebarInSystem" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> SetPresentationMode(object RebarInSystem, object View, object PresentationMode)
    {
        // PresentationMode is untyped, and the service interprets it.
        ServiceRebarInSystem.SetPresentationMode(Initializer.Document, RebarInSystem, View, PresentationMode);

        return new Dictionary<string, object>
        {
            {"RebarInSystem", RebarInSystem }
        };
    }

    [MultiReturn(new[] { "RebarInSystem" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> SetSolidInView(object RebarInSystem, object View3d, bool Solid)
    {
        // Solid is forwarded as given for the supplied view.
        ServiceRebarInSystem.SetSolidInView(Initializer.Document, RebarInSystem, View3d, Solid);

        return new Dictionary<string, object>
        {
            {"RebarInSystem", RebarInSystem }
        };
    }

    [MultiReturn(new[] { "RebarInSystem" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> SetUnobscuredInView(object RebarInSystem, object View, bool Unobscured)
    {
        // Unobscured is forwarded as given for the supplied view. Like the other setters, the node
        // returns the input element.
        ServiceRebarInSystem.SetUnobscuredInView(Initializer.Document, RebarInSystem, View, Unobscured);

        return new Dictionary<string, object>
        {
            {"RebarInSystem", RebarInSystem }
        };
    }

    [MultiReturn(new[] { "string" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> GetScheduleMark(object RebarInSystem)
    {
        // Returns the mark as a string under the key string.
        var scheduleMark = ServiceRebarInSystem.GetScheduleMark(Initializer.Document, RebarInSystem);

        return new Dictionary<string, object>
        {
            {"string", scheduleMark }
        };
    }

    [MultiReturn(new[] { "RebarInSystem" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> SetScheduleMark(object RebarInSystem, string ScheduleMark)
    {
        // Returns the element after the write, so a GetScheduleMark wired downstream runs after
        // the new mark is set.
        ServiceRebarInSystem.SetScheduleMark(Initializer.Document, RebarInSystem, ScheduleMark);

        return new Dictionary<string, object>
        {
            {"RebarInSystem", RebarInSystem }
        };
    }
}
