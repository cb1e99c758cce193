/*
 * Exposes get and set nodes for a single rebar. Each node passes Initializer.Document and the
 * untyped Rebar input to ServiceRebar. Getters publish the service value under a key naming its
 * kind, such as "bool" or "ElementId". Each setter ignores any service result and returns the
 * Rebar it was given, so nodes wired after a setter run once the change is made. The class keeps
 * no state and reads the document through Initializer on every call.
 */
using Autodesk.DesignScript.Geometry;
using Autodesk.DesignScript.Runtime;
using RevitServices.Persistence;
using RevitServices.Transactions;
using ServiceReinforcement;
using System;
using System.Collections.Generic;
using Point = Autodesk.DesignScript.Geometry.Point;
using DB = Autodesk.Revit.DB;

using CaribouReinforcement.Extensions;
using CaribouReinforcement.System;

namespace Rebar
{
    public static class Properties
    {
        [IsVisibleInDynamoLibrary(false)]
        static Properties() { }

        [MultiReturn(new[] { "DistributionType" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> GetDistributionType(Object Rebar)
        {
            return new(){
                { "DistributionType", ServiceRebar.GetDistributionType(Initializer.Document, Rebar) }
            };
        }

        [MultiReturn(new[] { "Rebar" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> SetDistributionType(Object Rebar, Object distributionType)
        {
            // distributionType is passed on untyped; the node makes no check of its own before
            // calling the service.
            ServiceRebar.SetDistributionType(Initializer.Document, Rebar, distributionType);
            return new(){
                { "Rebar", Rebar }
            };
        }

        [MultiReturn(new[] { "bool" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> GetIncludeFirstBar(Object Rebar)
        {
            // The value is stored in a Dictionary<string, Object>, so the service result is boxed
            // if it is a value type, despite the "bool" port label.
            return new(){
                { "bool", ServiceRebar.GetIncludeFirstBar(Initializer.Document, Rebar) }
            };
        }

        [MultiReturn(new[] { "Rebar" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> SetIncludeFirstBar(Object Rebar, bool Include)
        {
            ServiceRebar.SetIncludeFirstBar(Initializer.Document, Rebar, Include);
            return new(){
                { "Rebar", Rebar }
            };
        }

        [MultiReturn(new[] { "bool" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> GetIncludeLastBar(Object Rebar)
        {
            return new(){
                { "bool", ServiceRebar.GetIncludeLastBar(Initializer.Document, Rebar) }
            };
        }

        [MultiReturn(new[] { "Rebar" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> SetIncludeLastBar(Object Rebar, bool Include)
        {
            ServiceRebar.SetIncludeLastBar(Initializer.Document, Rebar, Include);
            return new(){
                { "Rebar", Rebar }
            };
        }

        /// <summary>
        /// The service result is returned as-is under "ElementId", with no lookup in the document,
        /// unlike PathReinforcement Create.
        /// </summary>
        [MultiReturn(new[] { "ElementId" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> GroupId(Object Rebar)
        {
            return new(){
                { "ElementId", ServiceRebar.GroupId(Initializer.Document, Rebar)}
            };
        }

        [MultiReturn(new[] { "double" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> GetMaxSpacing(Object Rebar)
        {
            // Neither this getter's port nor SetMaxSpacing's parameter names a unit, so any
            // conversion between units happens inside ServiceRebar.
            return new(){
                { "double", ServiceRebar.GetMaxSpacing(Initializer.Document, Rebar)}
            };
        }

        [MultiReturn(new[] { "Rebar" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> SetMaxSpacing(Object Rebar, double maxSpacing)
        {
            ServiceRebar.SetMaxSpacing(Initializer.Document, Rebar, maxSpacing);
            return new(){
                { "Rebar", Rebar }
            };
        }

        [MultiReturn(new[] { "string" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, string> GetScheduleMark(Object Rebar)
        {
            // This getter alone is typed Dictionary<string, string>, so the service result must be
            // a string.
            return new()
            {
                { "string", ServiceRebar.GetScheduleMark(Initializer.Document, Rebar)}
            };
        }

        [MultiReturn(new[] { "Rebar" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> SetScheduleMark(Object Rebar, string ScheduleMark)
        {
            // ScheduleMark goes to the service as given, including a null or empty string, with no
            // check here.
            ServiceRebar.SetScheduleMark(Initializer.Document, Rebar, ScheduleMark);
            return new(){
                { "Rebar", Rebar }
            };
        }
    }
}
