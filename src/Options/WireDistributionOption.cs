using System.Collections.Generic;
using Autodesk.DesignScript.Runtime;

namespace Options
{
    /// <summary> 
    /// This Class is the Dynamo layer over the ENUM WireDistributionOption API
    /// </summary>
    public static class WireDistributionOption
    {
        /// <summary>
        /// This is hidden from the library so that only the two direction nodes appear.
        /// </summary>
        [IsVisibleInDynamoLibrary(false)]
        static WireDistributionOption()
        {

        }

        /// <summary> 
        /// Returns the Minor direction.
        /// </summary>
        [MultiReturn(new[] { "WireDistributionOption" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> Minor()
        {
            // The key must match the MultiReturn name, so that the port carries the direction
            // value.
            return new Dictionary<string, object>
            { {"WireDistributionOption", ServiceReinforcement.ServiceWireDistributionDirection.Minor() }};
        }


        /// <summary> 
        /// Returns the Major direction.
        /// </summary>
        [MultiReturn(new[] { "WireDistributionOption" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> Major()
        {
            // This holds the same key as Minor, so that both nodes can feed the same downstream
            // input.
            return new Dictionary<string, object>
            { {"WireDistributionOption",  ServiceReinforcement.ServiceWireDistributionDirection.Major() }};
        }

    }
}
