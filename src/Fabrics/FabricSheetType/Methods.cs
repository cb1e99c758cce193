/*
 * Exposes fabric sheet type operations as Dynamo nodes by forwarding each call to
 * ServiceFabricSheetType along with the document held in
 * CaribouReinforcement.System.Initializer.Document, the one piece of state every node method
 * reads. Each node wraps its outcome in a dictionary keyed by the name in its MultiReturn
 * attribute, and that key becomes the node's output port. The eight layout setters output the
 * fabricSheetType they were given instead of a service result, so one setter's output can feed the
 * next. The major-wire setters take overhangs of the minor wires, and the minor-wire setters take
 * overhangs of the major wires.
 */
using Autodesk.DesignScript.Runtime;
using Autodesk.Revit.DB.Structure;
using ServiceReinforcement;
using System.Collections.Generic;

namespace Fabrics.FabricSheetType
{
    
    /// <summary> This class acts as a Dynamo layer over the service layer of FabricSheetType.  </summary>
    public static class Methods
    {
      
        /// <summary>
        /// The static constructor is empty; the attribute only keeps it from showing up as a node
        /// in the Dynamo library.
        /// </summary>
        [IsVisibleInDynamoLibrary(false)]
        static Methods()
        {

        }

        /// <summary>
        ///  Returns the default FabricSheetType object.
        /// </summary>
        [MultiReturn(new[] { "FabricSheetType" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> CreateDefault()
        {
            // The document is read when the node runs, so the default type is made in whichever
            // document the initializer holds at that moment.
            var result = ServiceFabricSheetType.CreateDefaultFabricSheetType(
                 CaribouReinforcement.System.Initializer.Document);
            // The key must stay identical to the MultiReturn name above, because Dynamo matches
            // output ports to dictionary keys by that string.
            return new Dictionary<string, object>
            {
                {"FabricSheetType", result }
            };
        }

        /// <summary>
        ///  Returns True if the Input FabricSheet is custom.
        /// </summary>
        [MultiReturn(new[] { "bool" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> IsCustom(object fabricSheetType, int index)
        {
            // The type object goes to the service unconverted, and the service's answer is placed
            // on the port named bool.
            var result = ServiceFabricSheetType.IsCustom(
                CaribouReinforcement.System.Initializer.Document, fabricSheetType);
            return new Dictionary<string, object>
            {
                {"bool", result }
            };
        }

        /// <summary>
        ///  Returns the WireItem.
        /// </summary>
        [MultiReturn(new[] { "FabricWireItem" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> GetWireItem(object fabricSheetType, int wireIndex, object wireDistributionDirection)
        {
            // The index and direction are forwarded without any check in this layer, so bad values
            // surface only from the service call.
            var result = ServiceFabricSheetType.GetWireItem(
               CaribouReinforcement.System.Initializer.Document,
               fabricSheetType, wireIndex, wireDistributionDirection);
            return new Dictionary<string, object>
            {
                {"FabricWireItem", result }
            };
        }

        /// <summary>
        ///  Sets the major wires as actual spacing.
        /// </summary>
        [MultiReturn(new[] { "FabricSheetType" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> SetMajorLayoutAsActualSpacing(object fabricSheetType,
            double overwallWitdh, double minorStartOverHang, double spacing)
        {
            // Nothing from this call is kept. Actual spacing sends only the start overhang of the
            // minor wires, while the fixed-number and maximum-spacing forms send both start and
            // end.
            ServiceFabricSheetType.SetMajorLayoutAsActualSpacing(
              CaribouReinforcement.System.Initializer.Document,
              fabricSheetType, overwallWitdh, minorStartOverHang, spacing);
            // Returning the input object lets a graph apply several layout setters to the same
            // type one after another.
            return new Dictionary<string, object>
            {
                {"FabricSheetType", fabricSheetType }
            };
        }

        /// <summary>
        ///  Sets the major wires as fixed number.
        /// </summary>
        [MultiReturn(new[] { "FabricSheetType" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> SetMajorLayoutAsFixedNumber(object fabricSheetType,
            double overallWidth, double minorStartOverhang, double minorEndOverhang,
            int numberOfWires)
        {
            // Arguments go positionally in the service's order: width, minor start overhang, minor
            // end overhang, then the int wire count. Both overhangs are doubles, so swapping them
            // would not be caught here.
            ServiceFabricSheetType.SetMajorLayoutAsFixedNumber(
              CaribouReinforcement.System.Initializer.Document,
              fabricSheetType, overallWidth, minorStartOverhang, minorEndOverhang, numberOfWires);
            return new Dictionary<string, object>
            {
                {"FabricSheetType", fabricSheetType }
            };
        }

        /// <summary>
        ///  Sets the major wires as maximum spacing.
        /// </summary>
        [MultiReturn(new[] { "FabricSheetType" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> SetMajorLayoutAsMaximumSpacing(object fabricSheetType,
            double overallWidth, double minorStartOverhang, double minorEndOverhang,
            double spacing)
        {
            // This has the same shape as the fixed-number setter, except that the last argument is
            // a spacing double instead of an int count.
            ServiceFabricSheetType.SetMajorLayoutAsMaximumSpacing(
                CaribouReinforcement.System.Initializer.Document,
                fabricSheetType, overallWidth, minorStartOverhang, minorEndOverhang,
                spacing);
            return new Dictionary<string, object>
            {
                {"FabricSheetType", fabricSheetType }
            };
        }

        /// <summary>
        ///  Sets the major wires as number with spacing.
        /// </summary>
        [MultiReturn(new[] { "FabricSheetType" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> SetMajorLayoutAsNumberWithSpacing(object fabricSheetType,
            double overallWidth, double minorStartOverhang, int numberOfWires,
            double spacing)
        {
            // Number with spacing sends both a count and a spacing but only a start overhang, so
            // no end overhang reaches the service.
            ServiceFabricSheetType.SetMajorLayoutAsNumberWithSpacing(
               CaribouReinforcement.System.Initializer.Document,
               fabricSheetType, overallWidth, minorStartOverhang, numberOfWires,
               spacing);
            return new Dictionary<string, object>
            {
                {"FabricSheetType", fabricSheetType }
            };
        }

        /// <summary>
        ///  Sets the minor wires as actual spacing.
        /// </summary>
        [MultiReturn(new[] { "FabricSheetType" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> SetMinorLayoutAsActualSpacing(object fabricSheetType,
            double overallWidth, double majorStartOverhang, double spacing)
        {
            // The minor setters mirror the major ones, but they take overhangs of the major wires.
            // Here only the major start overhang is sent.
            ServiceFabricSheetType.SetMinorLayoutAsActualSpacing(
               CaribouReinforcement.System.Initializer.Document,
               fabricSheetType, overallWidth, majorStartOverhang, spacing);
            return new Dictionary<string, object>
            {
                {"FabricSheetType", fabricSheetType }
            };
        }

        /// <summary>
        ///  Sets the minor wires as fixed number.
        /// </summary>
        [MultiReturn(new[] { "FabricSheetType" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> SetMinorLayoutAsFixedNumber(object fabricSheetType,
            double overallWidth, double majorStartOverhang, double majorEndOverhang,
            int numberOfWires)
        {
            // The start and end overhangs of the major wires are both sent, followed by the int
            // wire count.
            ServiceFabricSheetType.SetMinorLayoutAsFixedNumber(
                CaribouReinforcement.System.Initializer.Document,
                fabricSheetType, overallWidth, majorStartOverhang,
                majorEndOverhang, numberOfWires);
            return new Dictionary<string, object>
            {
                {"FabricSheetType", fabricSheetType }
            };
        }

        /// <summary>
        ///  Sets the minor wires as maximum spacing.
        /// </summary>
        [MultiReturn(new[] { "FabricSheetType" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> SetMinorLayoutAsMaximumSpacing(object fabricSheetType,
            double overallWidth, double majorStartOverhang, double majorEndOverhang,
            double spacing)
        {
            // This is like the minor fixed-number form, but the final value is a spacing instead
            // of a count.
            ServiceFabricSheetType.SetMinorLayoutAsMaximumSpacing(
                CaribouReinforcement.System.Initializer.Document,
                fabricSheetType, overallWidth, majorStartOverhang, majorEndOverhang, spacing);
            return new Dictionary<string, object>
            {
                {"FabricSheetType", fabricSheetType }
            };
        }

        /// <summary>
        ///  Sets the minor wires as number with spacing.
        /// </summary>
        [MultiReturn(new[] { "FabricSheetType" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, object> SetMinorLayoutAsNumberWithSpacing(object fabricSheetType,
            double overallWidth, double majorStartOverhang, int numberOfWires,
            double spacing)
        {
            // The count comes before the spacing, the same order the major number-with-spacing
            // setter uses.
            ServiceFabricSheetType.SetMinorLayoutAsNumberWithSpacing(
                CaribouReinforcement.System.Initializer.Document,
                fabricSheetType, overallWidth,
                majorStartOverhang, numberOfWires, spacing);
            // The FabricSheetType key gives this node the same output port as every other setter,
            // which keeps them chainable.
            return new Dictionary<string, object>
            {
                {"FabricSheetType", fabricSheetType }
            };
        } 
    }
}
