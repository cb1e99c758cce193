/*
 * Dynamo nodes that create a rebar cover type from a name and a distance and read a cover type's
 * distance back. Each node delegates to ServiceRebarCoverType with the current document.
 */
using System.Collections.Generic;
using Autodesk.DesignScript.Geometry;
using Autodesk.DesignScript.Runtime;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using CaribouReinforcement.System;
using ServiceReinforcement;

public static class RebarCoverType
{
    [IsVisibleInDynamoLibrary(false)]
    static RebarCoverType()
    {
    }

    [MultiReturn(new[] { "RebarCoverType" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> Create(string Name, double CoverDistance)
    {
        var rebarCoverType = ServiceRebarCoverType.Create(Initializer.Document, Name, CoverDistance);
        return new Dictionary<string, object>
        {
            {"RebarCoverType", rebarCoverType}
        };
    }

    /// <summary>
    /// The output key labels the value as a double in feet. The distance is returned as the service
    /// reports it, with no unit conversion here.
    /// </summary>
    [MultiReturn(new[] { "double ft" })]
    [IsVisibleInDynamoLibraryAttribute(true)]
    public static Dictionary<string, object> GetCoverDistance(object RebarCoverType)
    {
        var coverDistance = ServiceRebarCoverType.GetCoverDistance(Initializer.Document, RebarCoverType);
        return new Dictionary<string, object>
        {
            {"double ft", coverDistance}
        };
    }
}
