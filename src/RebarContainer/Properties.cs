/*
 * Exposes a rebar container's item count and its schedule mark, for reading and writing, as Dynamo
 * nodes. Each node passes the container with Initializer.Document to ServiceRebarContainer and
 * wraps the result in a one-entry dictionary keyed by its MultiReturn name.
 */
using System.Collections.Generic;
using Autodesk.DesignScript.Runtime;
using ServiceReinforcement;
using CaribouReinforcement.System;

namespace RebarContainer
{
    public static class Properties
    {
        /// <summary>
        /// Hidden from the Dynamo library so it never shows up as a node; it has no body.
        /// </summary>
        [IsVisibleInDynamoLibrary(false)]
        static Properties()
        {
        }

        /// <summary>
        /// Get the number of items of container
        /// </summary>
        /// <param name="RebarContainer"></param>
        /// <returns name="ItemsCount"></returns>
        /// <search>
        /// RebarContainer.ItemsCount
        /// </search>
        [IsVisibleInDynamoLibrary(true)]
        [MultiReturn(new[] { "ItemsCount" })]
        public static Dictionary<string, object> ItemsCount(
            object RebarContainer)
        {
            // The count comes from the service, which reads the container through the shared
            // document.
            var count = ServiceRebarContainer.ItemsCount(Initializer.Document, RebarContainer);

            // The key must equal the name declared in MultiReturn for the value to reach that
            // output.
            return new Dictionary<string, object>
            {
                { "ItemsCount", count }
            };
        }

        /// <summary>
        /// Get the container mark
        /// </summary>
        /// <param name="RebarContainer"></param>
        /// <returns name="string"></returns>
        /// <search>
        /// RebarContainer.GetScheduleMark
        /// </search>
        [IsVisibleInDynamoLibrary(true)]
        [MultiReturn(new[] { "string" })]
        public static Dictionary<string, object> GetScheduleMark(
            object RebarContainer)
        {
            return new Dictionary<string, object>
            {
                { "string", ServiceRebarContainer.GetScheduleMark(Initializer.Document, RebarContainer) }
            };
        }

        /// <summary>
        /// Set the container mark
        /// </summary>
        /// <param name="RebarContainer"></param>
        /// <returns name="RebarContainer"></returns>
        /// <search>
        /// RebarContainer.SetScheduleMark
        /// </search>
        [IsVisibleInDynamoLibrary(true)]
        [MultiReturn(new[] { "RebarContainer" })]
        public static Dictionary<string, object> SetScheduleMark(
            object RebarContainer,
            string ScheduleMark)
        {
            // The setter returns nothing, so the node hands back the input container, letting
            // later nodes run after the mark is written.
            ServiceRebarContainer.SetScheduleMark(Initializer.Document, RebarContainer, ScheduleMark);

            return new Dictionary<string, object>
            {
                { "RebarContainer", RebarContainer }
            };
        }

    }
}
