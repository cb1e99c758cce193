/*
 * Exposes getter and setter nodes for numeric properties of a rebar container item: max spacing,
 * multiplanar depth, pitch and top finishing turns. Each node forwards to
 * ServiceRebarContainerItem with the shared document. Getters return the service value under a key
 * named after its type, double or int. Setters return the item they were given so it can be
 * chained.
 */
using ServiceReinforcement;
using Autodesk.DesignScript.Runtime;
using Autodesk.DesignScript.Geometry;
using System;
using System.Collections.Generic;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace RebarContainerItem
{
    /// <summary>
    /// Stateless; every node reads the shared document when it runs.
    /// </summary>
    public static class Properties
    {
        /// <summary>
        /// Kept out of the Dynamo library so this empty constructor never shows as a node.
        /// </summary>
        [IsVisibleInDynamoLibrary(false)]
        static Properties()
        {
        }

        /// <returns name="double"></returns>
        [MultiReturn(new[] { "double" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> GetMaxSpacing(
            Object RebarContainerItem)
        {
            // The key double must stay equal to the MultiReturn name for the output port to
            // receive the value.
            var maxSpacing = ServiceRebarContainerItem.GetMaxSpacing(CaribouReinforcement.System.Initializer.Document, RebarContainerItem);
            return new Dictionary<string, object>
            {
                { "double", maxSpacing }
            };
        }

        [MultiReturn(new[] { "RebarContainerItem" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> SetMaxSpacing(
            Object RebarContainerItem,
            Double spacing)
        {
            // The spacing is forwarded unchecked; the node returns the input item, not a new
            // value.
            ServiceRebarContainerItem.SetMaxSpacing(CaribouReinforcement.System.Initializer.Document, RebarContainerItem, spacing);
            return new Dictionary<string, object>
            {
                { "RebarContainerItem", RebarContainerItem }
            };
        }

        [MultiReturn(new[] { "double" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> GetMultiplanarDepth(
            Object RebarContainerItem)
        {
            // Read under the output key double, like the other double getters.
            var multiplanarDepth = ServiceRebarContainerItem.GetMultiplanarDepth(CaribouReinforcement.System.Initializer.Document, RebarContainerItem);
            return new Dictionary<string, object>
            {
                { "double", multiplanarDepth }
            };
        }

        [MultiReturn(new[] { "RebarContainerItem" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> SetMultiplanarDepth(
            Object RebarContainerItem,
            Double MultiplanarDepth)
        {
            // Forwards the new depth and returns the same item for chaining.
            ServiceRebarContainerItem.SetMultiplanarDepth(CaribouReinforcement.System.Initializer.Document, RebarContainerItem, MultiplanarDepth);
            return new Dictionary<string, object>
            {
                { "RebarContainerItem", RebarContainerItem }
            };
        }

        [MultiReturn(new[] { "double" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> GetPitch(
            Object RebarContainerItem)
        {
            // Returns the pitch value under the key double.
            var Pitch = ServiceRebarContainerItem.GetPitch(CaribouReinforcement.System.Initializer.Document, RebarContainerItem);
            return new Dictionary<string, object>
            {
                { "double", Pitch }
            };
        }

        [MultiReturn(new[] { "RebarContainerItem" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> SetPitch(
            Object RebarContainerItem,
            Double Pitch)
        {
            // Forwards the new pitch and returns the input item.
            ServiceRebarContainerItem.SetPitch(CaribouReinforcement.System.Initializer.Document, RebarContainerItem, Pitch);
            return new Dictionary<string, object>
            {
                { "RebarContainerItem", RebarContainerItem }
            };
        }

        /// <summary>
        /// Unlike the other nodes, this returns a Dictionary&lt;string, int&gt;, so the value is
        /// typed int rather than Object.
        /// </summary>
        [MultiReturn(new[] { "int" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, int> GetTopFinishingTurns(
            Object RebarContainerItem)
        {
            var TopFinishingTurns = ServiceRebarContainerItem.GetTopFinishingTurns(CaribouReinforcement.System.Initializer.Document, RebarContainerItem);
            return new Dictionary<string, int>
            {
                { "int", TopFinishingTurns }
            };
        }

        /// <summary>
        /// Forwards the turn count as given and returns the input item.
        /// </summary>
        [MultiReturn(new[] { "RebarContainerItem" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> SetTopFinishingTurns(
            Object RebarContainerItem,
            Int32 TopFinishingTurns)
        {
            ServiceRebarContainerItem.SetTopFinishingTurns(CaribouReinforcement.System.Initializer.Document, RebarContainerItem, TopFinishingTurns);
            return new Dictionary<string, object>
            {
                { "RebarContainerItem", RebarContainerItem }
            };
        }


    }
}
