/*
 * Offers one node that passes angle and multiplier, together with Initializer.Document, to
 * ServiceRebarHookType.Create and returns the result under the "RebarHookType" key.
 */
using Autodesk.DesignScript.Geometry;
using Autodesk.DesignScript.Runtime;
using ServiceReinforcement;
using System;
using System.Collections.Generic;
using Point = Autodesk.DesignScript.Geometry.Point;
using DB = Autodesk.Revit.DB;

using CaribouReinforcement.Extensions;
using CaribouReinforcement.System;

namespace RebarHookType
{
    public static class Methods
    {
        [IsVisibleInDynamoLibrary(false)]
        static Methods() { }

        [MultiReturn(new[] { "RebarHookType" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> Create(double angle, double multiplier)
        {
            // No range check is made on angle or multiplier here; both values reach the service
            // unchanged.
            return new(){
                { "RebarHookType", ServiceRebarHookType.Create(Initializer.Document, angle, multiplier)}
            };
        }
    }
}
