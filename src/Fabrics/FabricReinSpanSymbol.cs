using Autodesk.DesignScript.Runtime;
using Autodesk.DesignScript.Geometry;
using ServiceReinforcement;
using System.Collections.Generic;

namespace Fabrics
{

    /// <summary> This class is the Dynamo layer over the Service Layer of model FabricReinSpanSymbol</summary>
    public static class FabricReinSpanSymbol
    {

        /// <summary>
        /// This is hidden so that only Create appears as a node.
        /// </summary>
        [IsVisibleInDynamoLibrary(false)]
        static FabricReinSpanSymbol()
        {

        }

        /// <summary> 
        ///  This returns the FabricReinSpanSymbol for the input wires.
        /// </summary>
        [MultiReturn(new[] { "FabricReinSpanSymbol" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> Create(object View, object FabricSheet, Point dsPoint,
            object SymbolSymbol)
        {
            // The point stays as Dynamo geometry, and all its handling is left to the service
            // layer.
            var result = ServiceFabricReinSpanSymbol.Create(
              CaribouReinforcement.System.Initializer.Document, View, FabricSheet, dsPoint,
              SymbolSymbol);
            // The symbol that the service layer returns is passed on without change.
            return new Dictionary<string, object>
            {
                {"FabricReinSpanSymbol", result }
            };
        }

    }
}
