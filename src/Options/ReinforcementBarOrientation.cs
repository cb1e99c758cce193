using Autodesk.DesignScript.Runtime;
using System.Collections.Generic;

namespace Options
{
    /// <summary> 
    /// This class is the Dynamo representation of the Autodesk.Revit.ReinforcementBarOrientation ENUM
    /// </summary>
    public static class ReinforcementBarOrientation
    {
        /// <summary>
        /// The empty static constructor is hidden so that it never shows up as a node in the Dynamo
        /// library.
        /// </summary>
        [IsVisibleInDynamoLibrary(false)]
        static ReinforcementBarOrientation()
        {

        }
        /// <summary> 
        /// Returns the Top orientation either.
        /// </summary>
        [MultiReturn(new[] { "ReinforcementBarOrientation" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> TopOrExterior()
        {
            // The dictionary key must match the name in MultiReturn, or Dynamo will not expose the
            // value on the output port.
            return new Dictionary<string, object>
            { {"ReinforcementBarOrientation", ServiceReinforcement.ServiceReinforcementBarOrientation.TopOrExterior() }};
        }

        /// <summary> 
        /// Returns the Left orientation either.
        /// </summary>
        [MultiReturn(new[] { "ReinforcementBarOrientation" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> NearSide()
        {
            // Each option node wraps one service value under the same key, so that every
            // orientation node offers an identical output port.
            return new Dictionary<string, object>
            { {"ReinforcementBarOrientation", ServiceReinforcement.ServiceReinforcementBarOrientation.NearSide() }};
        }

        /// <summary> 
        /// Returns the Bottom orientation either.
        /// </summary>
        [MultiReturn(new[] { "ReinforcementBarOrientation" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> BottomOrInterior()
        {
            // The value comes from the service layer as it stands, with no conversion done here.
            return new Dictionary<string, object>
            { {"ReinforcementBarOrientation", ServiceReinforcement.ServiceReinforcementBarOrientation.BottomOrInterior() }};
        }

        /// <summary> 
        /// Returns the Right orientation either.
        /// </summary>
        [MultiReturn(new[] { "ReinforcementBarOrientation" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> FarSide()
        {
            // Renaming this key would break graphs that read the port by name unless MultiReturn
            // is renamed with it.
            return new Dictionary<string, object>
            { {"ReinforcementBarOrientation", ServiceReinforcement.ServiceReinforcementBarOrientation.FarSide() }};
        }

    }

}
