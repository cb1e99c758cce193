/*
 * Exposes ServiceRebarBendData as Dynamo nodes that create rebar bend data and read or write its
 * bar diameter, bend radius, hook angles, hook bend radius, hook lengths and hook orientations.
 * Every node passes Initializer.Document, fetched anew on each call, along with its untyped
 * arguments, and does no conversion or checking itself. Most getter and setter pairs share a name
 * and differ only by arity. Each result is wrapped in a dictionary whose key must equal the
 * MultiReturn name, because Dynamo maps output ports by that string.
 */
using System.Collections.Generic;
using Autodesk.DesignScript.Geometry;
using Autodesk.DesignScript.Runtime;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using CaribouReinforcement.System;
using ServiceReinforcement;

public static class RebarBendData
{
    [IsVisibleInDynamoLibrary(false)]
    static RebarBendData()
    {
    }

    /// <summary>
    /// Builds bend data from the service layer's defaults for the current document. No bar type,
    /// hook type, style or orientation is supplied here.
    /// </summary>
    [MultiReturn(new[] { "RebarBendData" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> CreateDefault()
    {
        var bendData = ServiceRebarBendData.CreateDefault(Initializer.Document);
        return new Dictionary<string, object>
        {
            {"RebarBendData", bendData}
        };
    }

    /// <summary>
    /// All six inputs are typed object so that Dynamo can wire in any value. Parameter names become
    /// the node's input port labels.
    /// </summary>
    [MultiReturn(new[] { "RebarBendData" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> Create(
        object RebarBarType,
        object RebarHookType0,
        object RebarHookType1,
        object RebarStyle,
        object RebarHookOrientation0,
        object RebarHookOrientation1)
    {
        // Arguments are forwarded in declaration order. Reordering the parameters above would
        // silently change which value the service receives for each slot, because all of them are
        // object.
        var bendData = ServiceRebarBendData.Create(
            Initializer.Document,
            RebarBarType,
            RebarHookType0,
            RebarHookType1,
            RebarStyle,
            RebarHookOrientation0,
            RebarHookOrientation1);
        return new Dictionary<string, object>
        {
            {"RebarBendData", bendData}
        };
    }

    [MultiReturn(new[] { "double<mm>" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> BarDiameter(object RebarBendData)
    {
        // Reads the diameter through the service's millimetre accessor. The output key double<mm>
        // is the port label shown in the graph.
        var barDiameter = ServiceRebarBendData.GetBarDiameterInMM(Initializer.Document, RebarBendData);
        return new Dictionary<string, object>
        {
            {"double<mm>", barDiameter}
        };
    }

    /// <summary>
    /// The returned value is the argument itself, not a new instance. The node therefore acts as a
    /// pass-through that orders later nodes after the setter has run.
    /// </summary>
    [MultiReturn(new[] { "RebarBendData" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> BarDiameter(object RebarBendData, double mm)
    {
        ServiceRebarBendData.SetBarDiameterInMM(Initializer.Document, RebarBendData, mm);
        return new Dictionary<string, object>
        {
            {"RebarBendData", RebarBendData}
        };
    }

    [MultiReturn(new[] { "double<mm>" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> BendRadius(object RebarBendData)
    {
        // Uses the millimetre accessor, like BarDiameter, so the two values come back in the same
        // unit.
        var bendRadius = ServiceRebarBendData.GetBendRadiusInMM(Initializer.Document, RebarBendData);
        return new Dictionary<string, object>
        {
            {"double<mm>", bendRadius}
        };
    }

    [MultiReturn(new[] { "RebarBendData" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> BendRadius(object RebarBendData, double mm)
    {
        // Same pass-through pattern as the diameter setter: the service is called first, then the
        // unchanged reference is returned.
        ServiceRebarBendData.SetBendRadiusInMM(Initializer.Document, RebarBendData, mm);
        return new Dictionary<string, object>
        {
            {"RebarBendData", RebarBendData}
        };
    }

    [MultiReturn(new[] { "double<mm>" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> HookAngle0(object RebarBendData)
    {
        // Reads the index 0 hook angle. The output key must match the MultiReturn entry exactly,
        // or Dynamo will not bind the port.
        var hookAngle0 = ServiceRebarBendData.GetHookAngle0(Initializer.Document, RebarBendData);
        return new Dictionary<string, object>
        {
            {"double<mm>", hookAngle0}
        };
    }

    [MultiReturn(new[] { "RebarBendData" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> HookAngle0(object RebarBendData, double mm)
    {
        // Forwards the number unchanged to SetHookAngle0. Any range check on the angle happens in
        // the service, if at all.
        ServiceRebarBendData.SetHookAngle0(Initializer.Document, RebarBendData, mm);
        return new Dictionary<string, object>
        {
            {"RebarBendData", RebarBendData}
        };
    }

    [MultiReturn(new[] { "double<mm>" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> HookAngle01(object RebarBendData)
    {
        // Calls GetHookAngle1, the index 1 counterpart of the HookAngle0 getter.
        var hookAngle1 = ServiceRebarBendData.GetHookAngle1(Initializer.Document, RebarBendData);
        return new Dictionary<string, object>
        {
            {"double<mm>", hookAngle1}
        };
    }

    [MultiReturn(new[] { "RebarBendData" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> HookAngle1(object RebarBendData, double mm)
    {
        // Writes the index 1 hook angle and returns the same bend data reference for chaining.
        ServiceRebarBendData.SetHookAngle1(Initializer.Document, RebarBendData, mm);
        return new Dictionary<string, object>
        {
            {"RebarBendData", RebarBendData}
        };
    }

    [MultiReturn(new[] { "double<mm>" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> HookBendRadius(object RebarBendData)
    {
        // Unlike the diameter and bend radius nodes, this calls a service method without an MM
        // suffix. The value is returned exactly as GetHookBendRadius gives it.
        var hookBendRadius = ServiceRebarBendData.GetHookBendRadius(Initializer.Document, RebarBendData);
        return new Dictionary<string, object>
        {
            {"double<mm>", hookBendRadius}
        };
    }

    [MultiReturn(new[] { "RebarBendData" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> HookBendRadius(object RebarBendData, double mm)
    {
        // The value is passed straight to SetHookBendRadius with no unit conversion in this
        // wrapper.
        ServiceRebarBendData.SetHookBendRadius(Initializer.Document, RebarBendData, mm);
        return new Dictionary<string, object>
        {
            {"RebarBendData", RebarBendData}
        };
    }

    [MultiReturn(new[] { "double<mm>" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> HookLength0(object RebarBendData)
    {
        // Reads the hook length at index 0. The index 1 length has its own node below.
        var hookLength0 = ServiceRebarBendData.GetHookLength0(Initializer.Document, RebarBendData);
        return new Dictionary<string, object>
        {
            {"double<mm>", hookLength0}
        };
    }

    [MultiReturn(new[] { "RebarBendData" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> HookLength0(object RebarBendData, double mm)
    {
        // Setter for the index 0 hook length. It returns the input reference so that a later
        // HookLength0 read in the graph sees the write.
        ServiceRebarBendData.SetHookLength0(Initializer.Document, RebarBendData, mm);
        return new Dictionary<string, object>
        {
            {"RebarBendData", RebarBendData}
        };
    }

    [MultiReturn(new[] { "double<mm>" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> HookLength1(object RebarBendData)
    {
        // Index 1 counterpart of the HookLength0 getter.
        var hookLength1 = ServiceRebarBendData.GetHookLength1(Initializer.Document, RebarBendData);
        return new Dictionary<string, object>
        {
            {"double<mm>", hookLength1}
        };
    }

    [MultiReturn(new[] { "RebarBendData" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> HookLength1(object RebarBendData, double mm)
    {
        // Index 1 counterpart of the HookLength0 setter, with the same pass-through return.
        ServiceRebarBendData.SetHookLength1(Initializer.Document, RebarBendData, mm);
        return new Dictionary<string, object>
        {
            {"RebarBendData", RebarBendData}
        };
    }

    [MultiReturn(new[] { "RebarHookOrientation" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> HookOrientation0(object RebarBendData)
    {
        // Returns the orientation object from the service as it is. Because it is not a number,
        // the output key is RebarHookOrientation rather than double<mm>.
        var hookOrientation0 = ServiceRebarBendData.GetRebarHookOrientation0(Initializer.Document, RebarBendData);
        return new Dictionary<string, object>
        {
            {"RebarHookOrientation", hookOrientation0}
        };
    }

    [MultiReturn(new[] { "RebarBendData" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> HookOrientation0(object RebarBendData, object RebarHookOrientation)
    {
        // The orientation argument is untyped, so any value reaches the service, which decides
        // what it accepts.
        ServiceRebarBendData.SetRebarHookOrientation0(Initializer.Document, RebarBendData, RebarHookOrientation);
        return new Dictionary<string, object>
        {
            {"RebarBendData", RebarBendData}
        };
    }

    [MultiReturn(new[] { "RebarHookOrientation" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> HookOrientation1(object RebarBendData)
    {
        // Reads the orientation for index 1, mirroring HookOrientation0.
        var hookOrientation1 = ServiceRebarBendData.GetRebarHookOrientation1(Initializer.Document, RebarBendData);
        return new Dictionary<string, object>
        {
            {"RebarHookOrientation", hookOrientation1}
        };
    }

    [MultiReturn(new[] { "RebarBendData" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> HookOrientation1(object RebarBendData, object RebarHookOrientation)
    {
        // Writes the index 1 orientation and returns the same bend data reference.
        ServiceRebarBendData.SetRebarHookOrientation1(Initializer.Document, RebarBendData, RebarHookOrientation);
        return new Dictionary<string, object>
        {
            {"RebarBendData", RebarBendData}
        };
    }
}
