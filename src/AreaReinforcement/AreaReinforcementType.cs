using Autodesk.DesignScript.Runtime;
using ServiceReinforcement;
using System.Collections.Generic;

namespace AreaReinforcement
{
    /// <summary> 
    ///  This class is the Dynamo layer over the service layer for AreaReinforcementType
    /// </summary>
    public static class AreaReinforcementType
    {
        /// <summary>
        /// This is hidden so that only the default type node is shown in the library.
        /// </summary>
        [IsVisibleInDynamoLibrary(false)]
        static AreaReinforcementType()
        {

        }
         /// <summary> 
        ///  This node Creates the default format AreaReinforcement element and returns it in the nodal layer
        /// </summary>
        [MultiReturn(new[] { "DefaultAreaReinforcementType" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> DefaultAreaReinforcementType()
        {
            // The type is created in the document held by Initializer, which must already be set.
            var result = ServiceAreaReinforcementType.CreateDefaultAreaReinforcementType(
                CaribouReinforcement.System.Initializer.Document);

            // The result goes out under the port name given in MultiReturn.
            return new Dictionary<string, object>
            {
                {"DefaultAreaReinforcementType", result }
            };
        }
    }

}
