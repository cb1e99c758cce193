using System;
using System.Collections.Generic;

using Autodesk.DesignScript.Runtime;

using RevitServices.Transactions;

using BLSystemReinforcement.RevitWrappers;

using CaribouReinforcement.System;

using ServiceReinforcement;

namespace Fabrics.FabricSheetType
{
    /// <summary>
    /// Revit Fabric Sheet Type
    /// </summary>
    public static class Properties
    {
        /// <summary>
        /// The empty static constructor is hidden from the Dynamo library so it never shows up as a
        /// node; the class only groups static node methods.
        /// </summary>
        [IsVisibleInDynamoLibrary(false)]
        static Properties()
        {
        }

        /// <summary>
        /// Major End Overhang
        /// </summary>
        /// <returns name="double"></returns>
        [MultiReturn(new string[] { "double" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> MajorEndOverhang(object fabricSheetType)
        {
            // Every node reads the active document through Initializer.Document, so it only works
            // while a model is open. Reading and converting the value is left to
            // ServiceFabricSheetType.
            var result = ServiceFabricSheetType.MajorEndOverhang(Initializer.Document, fabricSheetType);
            // The dictionary key must match the MultiReturn name exactly, because Dynamo uses that
            // string to label the output port.
            return new Dictionary<string, Object>
            {
                { "double", result }
            };
        }

        /// <summary>
        /// Major Lap Splice Length
        /// </summary>
        /// <param name="fabricSheetType" default="FabricSheetType.ByDefaults()">Dynamo Fabric Sheet Type</param>
        /// <returns name="double"></returns>
        [MultiReturn(new string[] { "double" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> MajorLapSpliceLength(object fabricSheetType)
        {
            // This one-argument overload is the getter. The two-argument overload with the same
            // name is the setter, and Dynamo tells them apart by how many inputs are wired.
            var result = ServiceFabricSheetType.MajorLapSpliceLength(Initializer.Document, fabricSheetType);
            return new Dictionary<string, Object>
            {
                { "double", result }
            };
        }

        /// <summary>
        /// Major Number of Wires
        /// </summary>
        /// <param name="fabricSheetType" default="FabricSheetType.ByDefaults()">Dynamo Fabric Sheet Type</param>
        /// <returns name="int"></returns>
        [MultiReturn(new string[] { "int" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> MajorNumberOfWires(object fabricSheetType)
        {
            // The result is returned under "int", so the service value is expected to be a whole
            // wire count, not a length.
            var result = ServiceFabricSheetType.MajorNumberOfWires(Initializer.Document, fabricSheetType);
            return new Dictionary<string, Object>
            {
                { "int", result }
            };
        }

        /// <summary>
        /// Major Reinforcement Area
        /// </summary>
        /// <param name="fabricSheetType" default="FabricSheetType.ByDefaults()">Dynamo Fabric Sheet Type</param>
        /// <returns name="double"></returns>
        [MultiReturn(new string[] { "double" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> MajorReinforcementArea(object fabricSheetType)
        {
            // The service call is made with no transaction in this file, so any rules about
            // whether the document can be edited are handled inside ServiceFabricSheetType.
            var result = ServiceFabricSheetType.MajorReinforcementArea(Initializer.Document, fabricSheetType);
            return new Dictionary<string, Object>
            {
                { "double", result }
            };
        }

        /// <summary>
        /// Major Spacing
        /// </summary>
        /// <param name="fabricSheetType" default="FabricSheetType.ByDefaults()">Dynamo Fabric Sheet Type</param>
        /// <returns name="double"></returns>
        [MultiReturn(new string[] { "double" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> MajorSpacing(object fabricSheetType)
        {
            // Spacing is passed through as the service returns it; no unit conversion is done
            // here.
            var result = ServiceFabricSheetType.MajorSpacing(Initializer.Document, fabricSheetType);
            return new Dictionary<string, Object>
            {
                { "double", result }
            };
        }

        /// <summary>
        /// Major Start Overhang
        /// </summary>
        /// <param name="fabricSheetType" default="FabricSheetType.ByDefaults()">Dynamo Fabric Sheet Type</param>
        /// <returns name="double"></returns>
        [MultiReturn(new string[] { "double" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> MajorStartOverhang(object fabricSheetType)
        {
            // This is the same pattern as MajorEndOverhang. Only the service method differs, so
            // the output port name stays "double".
            var result = ServiceFabricSheetType.MajorStartOverhang(Initializer.Document, fabricSheetType);
            return new Dictionary<string, Object>
            {
                { "double", result }
            };
        }

        /// <summary>
        /// Minor End Overhang
        /// </summary>
        /// <param name="fabricSheetType" default="FabricSheetType.ByDefaults()">Dynamo Fabric Sheet Type</param>
        /// <returns name="double"></returns>
        [MultiReturn(new string[] { "double" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> MinorEndOverhang(object fabricSheetType)
        {
            // The minor-direction getters mirror the major ones one for one. Changing a port name
            // on one side breaks graphs wired to that name.
            var result = ServiceFabricSheetType.MinorEndOverhang(Initializer.Document, fabricSheetType);
            return new Dictionary<string, Object>
            {
                { "double", result }
            };
        }

        /// <summary>
        /// Minor Lap Splice Length
        /// </summary>
        /// <param name="fabricSheetType" default="FabricSheetType.ByDefaults()">Dynamo Fabric Sheet Type</param>
        /// <returns name="FabricWireItem"></returns>
        [MultiReturn(new string[] { "FabricWireItem" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> MinorLapSpliceLength(object fabricSheetType)
        {
            // The output port here is named "FabricWireItem" while the value is the lap splice
            // length. Graphs read it under that key, so renaming it breaks existing connections.
            var result = ServiceFabricSheetType.MinorLapSpliceLength(Initializer.Document, fabricSheetType);
            return new Dictionary<string, Object>
            {
                { "FabricWireItem", result }
            };
        }

        /// <summary>
        /// Minor Number of Wires
        /// </summary>
        /// <param name="fabricSheetType" default="FabricSheetType.ByDefaults()">Dynamo Fabric Sheet Type</param>
        /// <returns name="int"></returns>
        [MultiReturn(new string[] { "int" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> MinorNumberOfWires(object fabricSheetType)
        {
            // This mirrors MajorNumberOfWires and is returned under "int".
            var result = ServiceFabricSheetType.MinorNumberOfWires(Initializer.Document, fabricSheetType);
            return new Dictionary<string, Object>
            {
                { "int", result }
            };
        }

        /// <summary>
        /// Minor Reinforcement Area
        /// </summary>
        /// <param name="fabricSheetType" default="FabricSheetType.ByDefaults()">Dynamo Fabric Sheet Type</param>
        /// <returns name="double"></returns>
        [MultiReturn(new string[] { "double" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> MinorReinforcementArea(object fabricSheetType)
        {
            // This mirrors MajorReinforcementArea; the value is whatever the service computes.
            var result = ServiceFabricSheetType.MinorReinforcementArea(Initializer.Document, fabricSheetType);
            return new Dictionary<string, Object>
            {
                { "double", result }
            };
        }

        /// <summary>
        /// Minor Spacing
        /// </summary>
        /// <param name="fabricSheetType" default="FabricSheetType.ByDefaults()">Dynamo Fabric Sheet Type</param>
        /// <returns name="double"></returns>
        [MultiReturn(new string[] { "double" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> MinorSpacing(object fabricSheetType)
        {
            // This mirrors MajorSpacing and is passed through without conversion.
            var result = ServiceFabricSheetType.MinorSpacing(Initializer.Document, fabricSheetType);
            return new Dictionary<string, Object>
            {
                { "double", result }
            };
        }

        /// <summary>
        /// Minor Start Overhang
        /// </summary>
        /// <param name="fabricSheetType" default="FabricSheetType.ByDefaults()">Dynamo Fabric Sheet Type</param>
        /// <returns name="double"></returns>
        [MultiReturn(new string[] { "double" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> MinorStartOverhang(object fabricSheetType)
        {
            // This mirrors MajorStartOverhang for the minor direction.
            var result = ServiceFabricSheetType.MinorStartOverhang(Initializer.Document, fabricSheetType);
            return new Dictionary<string, Object>
            {
                { "double", result }
            };
        }

        /// <summary>
        /// Overall Length
        /// </summary>
        /// <param name="fabricSheetType" default="FabricSheetType.ByDefaults()">Dynamo Fabric Sheet Type</param>
        /// <returns name="double"></returns>
        [MultiReturn(new string[] { "double" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> OverallLength(object fabricSheetType)
        {
            // Overall size of the sheet type, passed through unchanged.
            var result = ServiceFabricSheetType.OverallLength(Initializer.Document, fabricSheetType);
            return new Dictionary<string, Object>
            {
                { "double", result }
            };
        }

        /// <summary>
        /// Overall Width
        /// </summary>
        /// <param name="fabricSheetType" default="FabricSheetType.ByDefaults()">Dynamo Fabric Sheet Type</param>
        /// <returns name="double"></returns>
        [MultiReturn(new string[] { "double" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> OverallWidth(object fabricSheetType)
        {
            // This mirrors OverallLength for the other dimension.
            var result = ServiceFabricSheetType.OverallWidth(Initializer.Document, fabricSheetType);
            return new Dictionary<string, Object>
            {
                { "double", result }
            };
        }

        /// <summary>
        /// Major Lap Splice Length
        /// </summary>
        /// <param name="fabricSheetType" default="FabricSheetType.ByDefaults()">Dynamo Fabric Sheet Type</param>
        /// <returns name="FabricSheetType"></returns>
        [MultiReturn(new string[] { "FabricSheetType" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> MajorLapSpliceLength(object fabricSheetType, double value)
        {
            // This is the setter overload. The service result is dropped, and the same input
            // object is returned so that Dynamo nodes can be chained after the change.
            ServiceFabricSheetType.MajorLapSpliceLength(Initializer.Document, fabricSheetType, value);
            // The input object is returned, not a reloaded element, so downstream nodes see the
            // same wrapper that was passed in.
            return new Dictionary<string, Object>
            {
                { "FabricSheetType", fabricSheetType }
            };
        }

        /// <summary>
        /// Minor Lap Splice Length
        /// </summary>
        /// <param name="fabricSheetType" default="FabricSheetType.ByDefaults()">Dynamo Fabric Sheet Type</param>
        /// <returns name="FabricSheetType"></returns>
        [MultiReturn(new string[] { "FabricSheetType" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> MinorLapSpliceLength(object fabricSheetType, double value)
        {
            // This is the setter that mirrors the major version. It also returns the input sheet
            // type for chaining.
            ServiceFabricSheetType.MinorLapSpliceLength(Initializer.Document, fabricSheetType, value);
            return new Dictionary<string, Object>
            {
                { "FabricSheetType", fabricSheetType }
            };
        }
    }
}
