using System;
using System.Collections.Generic;

using Autodesk.DesignScript.Runtime;

using RevitServices.Transactions;

using BLSystemReinforcement.RevitWrappers;

using Autodesk.DesignScript.Geometry;
using Autodesk.Revit.DB.Structure;

using CaribouReinforcement.System;

using ServiceReinforcement;

namespace Fabrics.FabricArea
{
    /// <summary>
    /// Revit Reinforcement Fabric Area
    /// </summary>
    public static class Methods
    {
        /// <summary>
        /// The static constructor is hidden from the library so the class shows only its creation
        /// and query nodes.
        /// </summary>
        [IsVisibleInDynamoLibrary(false)]
        static Methods()
        {
        }

        /// <summary>
        /// Create Fabric Area
        /// </summary>
        /// <param name="HostElement" default="null">Host Element (Slab or Wall)</param>
        /// <param name="MajorDirection" default="null">Major Direction</param>
        /// <param name="FabricAreaType" default="null">Dynamo Fabric Area Type</param>
        /// <param name="FabricSheetType" default="null">Dynamo Fabric Sheet Type</param>
        /// <returns name="FabricArea">Fabric Area</returns>
        [MultiReturn(new string[] { "FabricArea" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> Create(Object HostElement, Object MajorDirection, Object FabricAreaType, Object FabricSheetType)
        {
            // This overload takes no boundary, so the area's extent comes from the service and the
            // host. The major direction decides how the sheets are laid out.
            var result = ServiceFabricArea.Create(Initializer.Document, HostElement, MajorDirection, FabricAreaType, FabricSheetType);
            return new Dictionary<string, Object>
            {
                { "FabricArea", result }
            };
        }


        /// <summary>
        /// Create Fabric Area
        /// </summary>
        /// <param name="HostElement" default="null">Host Element (Slab or Wall)</param>
        /// <param name="CurveLoopWrappers" default="null">CurveLoopWrappers from CreateFabricReinforcementSystemCurveLoops CurveUtil</param>
        /// <param name="MajorDirection" default="null">Major Direction from the Slab</param>
        /// <param name="MajorDirectionOrigin" default="null">MajorDirectionOrigin</param>
        /// <param name="FabricAreaType" default="null">FabricAreaType</param>
        /// <param name="FabricSheetType" default="null">FabricSheetType</param>
        /// <returns name="FabricArea"></returns>
        [MultiReturn(new string[] { "FabricArea" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> Create(Object HostElement, IList<CurveLoopWrapper> CurveLoopWrappers, Object MajorDirection, Object MajorDirectionOrigin, Object FabricAreaType, Object FabricSheetType)
        {
            // This overload uses explicit boundary loops, which the parameter doc says come from
            // the curve-loop utility. The origin anchors the sheet layout along the major
            // direction.
            var result = ServiceFabricArea.Create(Initializer.Document, HostElement, CurveLoopWrappers, MajorDirection, MajorDirectionOrigin, FabricAreaType, FabricSheetType);
            return new Dictionary<string, Object>
            {
                { "FabricArea", result }
            };
        }

        /// <summary>
        /// Get the boundary of the Fabric Area.
        /// </summary>
        /// <param name="FabricArea" default="null">FabricArea</param>
        /// <returns name="Curves">Dynamo Curves</returns>
        [MultiReturn(new string[] { "Curves" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> GetBoundaryCurves(Object FabricArea)
        {
            // The boundary is returned as Dynamo curves, converted by the service.
            var result = ServiceFabricArea.GetBoundaryCurves(Initializer.Document, FabricArea);
            return new Dictionary<string, Object>
            {
                { "Curves", result }
            };
        }

        /// <summary>
        /// Gets the FabricSheets in a Fabric Reinforcement System
        /// </summary>
        /// <param name="FabricArea" default="null">FabricArea</param>
        /// <returns name="FabricSheets">Fabric Sheets</returns>
        [MultiReturn(new string[] { "FabricSheets" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> GetFabricSheets(Object FabricArea)
        {
            // These are the sheets generated inside the area. The service returns them as a
            // collection, so the result may be empty.
            var result = ServiceFabricArea.GetFabricSheets(Initializer.Document, FabricArea);
            return new Dictionary<string, Object>
            {
                { "FabricSheets", result }
            };
        }

        /// <summary>
        /// Remove ONLY the fabric sheets and fabric Area from the document, leaving the slab/wall intact.
        /// </summary>
        /// <param name="FabricArea" default="null">FabricArea</param>
        /// <returns name="Components">List of deleted Components</returns>
        [MultiReturn(new string[] { "Components" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> RemoveFabricReinforcementSystem(Object FabricArea)
        {
            // Per the summary, this deletes only the sheets and the area and leaves the host. The
            // returned list identifies what was deleted, so those elements must not be used
            // afterwards.
            var result = ServiceFabricArea.RemoveFabricReinforcementSystem(Initializer.Document, FabricArea);
            return new Dictionary<string, Object>
            {
                { "Components", result }
            };
        }
    }

    /// <summary>
    /// Revit Reinforcement Fabric Area
    /// </summary>
    public static class Properties
    {
        /// <summary>
        /// The static constructor is hidden from the library, as in the other classes.
        /// </summary>
        [IsVisibleInDynamoLibrary(false)]
        static Properties()
        {
        }

        /// <summary>
        /// Gets CoverOffset
        /// </summary>
        /// <param name="FabricArea">FabricArea</param>
        /// <returns name="double mm">Cover Offset</returns>
        [MultiReturn(new string[] { "double mm" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> CoverOffset(Object FabricArea)
        {
            // The getter returns the cover offset in millimetres, per the output port name.
            var result = ServiceFabricArea.CoverOffset(Initializer.Document, FabricArea);
            return new Dictionary<string, Object>
            {
                { "double mm", result }
            };
        }

        /// <summary>
        /// Sets CoverOffset
        /// </summary>
        /// <param name="FabricArea">FabricArea</param>
        /// <param name="offsetMM" default="null">Offset Top Cover Offset</param>
        /// <returns name="FabricArea">FabricArea</returns>
        [MultiReturn(new string[] { "FabricArea" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> CoverOffset(Object FabricArea, double offsetMM)
        {
            // The offset is in millimetres. Its doc says "default=null", but a double can't be
            // null, so Dynamo falls back to 0.
            ServiceFabricArea.CoverOffset(Initializer.Document, FabricArea, offsetMM);

            // The same FabricArea input is returned so that several setters can be chained on one
            // area.
            return new Dictionary<string, Object>
            {
                { "FabricArea", FabricArea }
            };
        }

        /// <summary>
        /// Gets Major Direction
        /// </summary>
        /// <param name="FabricArea">FabricArea</param>
        /// <returns name="Vector">Vector</returns>
        [MultiReturn(new string[] { "Vector" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> MajorDirection(Object FabricArea)
        {
            // The vector is returned as a DesignScript Vector, converted by the service.
            var result = ServiceFabricArea.MajorDirection(Initializer.Document, FabricArea);
            return new Dictionary<string, Object>
            {
                { "Vector", result }
            };
        }

        /// <summary>
        /// Gets Major Direction Origin
        /// </summary>
        /// <param name="FabricArea">FabricArea</param>
        /// <returns name="Point">Point</returns>
        [MultiReturn(new string[] { "Point" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> MajorDirectionOrigin(Object FabricArea)
        {
            // The origin point is converted to a DesignScript Point by the service.
            var result = ServiceFabricArea.MajorDirectionOrigin(Initializer.Document, FabricArea);
            return new Dictionary<string, Object>
            {
                { "Point", result }
            };
        }

        /// <summary>
        /// Gets FabricAreaType
        /// </summary>
        /// <param name="FabricArea">Fabric Area</param>
        /// <returns name="FabricAreaType">FabricAreaType</returns>
        [MultiReturn(new string[] { "FabricAreaType" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> FabricAreaType(Object FabricArea)
        {
            // This returns the type currently assigned to the area.
            var result = ServiceFabricArea.FabricAreaType(Initializer.Document, FabricArea);
            return new Dictionary<string, Object>
            {
                { "FabricAreaType", result }
            };
        }

        /// <summary>
        /// Gets FabricSheetType.
        /// </summary>
        /// <param name="FabricArea">Fabric Area</param>
        /// <returns name="FabricSheetType">FabricSheetType</returns>
        [MultiReturn(new string[] { "FabricSheetType" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> FabricSheetType(Object FabricArea)
        {
            // The getter takes one argument; the two-argument overload below is the setter.
            var result = ServiceFabricArea.FabricSheetType(Initializer.Document, FabricArea);
            return new Dictionary<string, Object>
            {
                { "FabricSheetType", result }
            };
        }

        /// <summary>
        /// Sets FabricSheetType.
        /// </summary>
        /// <param name="FabricArea" default="null">FabricArea</param>
        /// <param name="FabricSheetType" default="null">FabricSheetType</param>
        /// <returns name="FabricArea">FabricArea</returns>
        [MultiReturn(new string[] { "FabricArea" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> FabricSheetType(Object FabricArea, object FabricSheetType)
        {
            // Swapping the sheet type is delegated to the service. The input area is returned, not
            // a refreshed copy.
            ServiceFabricArea.FabricSheetType(Initializer.Document, FabricArea, FabricSheetType);
            return new Dictionary<string, Object>
            {
                { "FabricArea", FabricArea }
            };
        }

        /// <summary>
        /// Gets Major Lap Splice Length
        /// </summary>
        /// <param name="FabricArea">Fabric Area</param>
        /// <returns name="double mm">Major Lap Splice Length</returns>
        [MultiReturn(new string[] { "double mm" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> MajorLapSpliceLength(Object FabricArea)
        {
            // The lap length is read in millimetres.
            var result = ServiceFabricArea.MajorLapSpliceLength(Initializer.Document, FabricArea);
            return new Dictionary<string, Object>
            {
                { "double mm", result }
            };
        }

        /// <summary>
        /// Sets Major Lap Splice Length
        /// </summary>
        /// <param name="FabricArea">Fabric Area</param>
        /// <param name="LengthMM" default="0">Major Lap Splice Length (mm)</param>
        /// <returns name="FabricArea">Fabric Area</returns>
        [MultiReturn(new string[] { "FabricArea" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> MajorLapSpliceLength(Object FabricArea, double LengthMM)
        {
            // The lap length is written in millimetres, and the area is returned for chaining.
            ServiceFabricArea.MajorLapSpliceLength(Initializer.Document, FabricArea, LengthMM);
            return new Dictionary<string, Object>
            {
                { "FabricArea", FabricArea }
            };
        }

        /// <summary>
        /// Gets MajorSheetAlignment.
        /// </summary>
        /// <param name="FabricArea">Fabric Area</param>
        /// <returns name="FabricSheetAlignment">FabricSheetAlignment</returns>
        [MultiReturn(new string[] { "FabricSheetAlignment" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> MajorSheetAlignment(Object FabricArea)
        {
            // The value is returned as a FabricSheetAlignment, per the output port name.
            var result = ServiceFabricArea.MajorSheetAlignment(Initializer.Document, FabricArea);
            return new Dictionary<string, Object>
            {
                { "FabricSheetAlignment", result }
            };
        }

        /// <summary>
        /// Sets MajorSheetAlignment.
        /// </summary>
        /// <param name="FabricArea" default="null">FabricArea</param>
        /// <param name="FabricSheetAlignment" default="null">FabricSheetAlignment</param>
        /// <returns name="FabricArea">FabricArea</returns>
        [MultiReturn(new string[] { "FabricArea" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> MajorSheetAlignment(Object FabricArea, Object FabricSheetAlignment)
        {
            // The alignment is passed untyped, and the service converts it. The area is returned
            // for chaining.
            ServiceFabricArea.MajorSheetAlignment(Initializer.Document, FabricArea, FabricSheetAlignment);
            return new Dictionary<string, Object>
            {
                { "FabricArea", FabricArea }
            };
        }

        /// <summary>
        /// Gets Minor Lap Splice Length
        /// </summary>
        /// <param name="FabricArea">Fabric Area</param>
        /// <returns name="double mm">Minor Lap Splice Length</returns>
        [MultiReturn(new string[] { "double mm" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> MinorLapSpliceLength(Object FabricArea)
        {
            // This mirrors the major getter for the minor direction, in millimetres.
            var result = ServiceFabricArea.MinorLapSpliceLength(Initializer.Document, FabricArea);
            return new Dictionary<string, Object>
            {
                { "double mm", result }
            };
        }

        /// <summary>
        /// Sets Minor Lap Splice Length
        /// </summary>
        /// <param name="FabricArea">Fabric Area</param>
        /// <param name="LengthMM" default="0">Minor Lap Splice Length (mm)</param>
        /// <returns name="FabricArea">Fabric Area</returns>
        [MultiReturn(new string[] { "FabricArea" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> MinorLapSpliceLength(Object FabricArea, double LengthMM)
        {
            // This mirrors the major setter for the minor direction, in millimetres.
            ServiceFabricArea.MinorLapSpliceLength(Initializer.Document, FabricArea, LengthMM);
            return new Dictionary<string, Object>
            {
                { "FabricArea", FabricArea }
            };
        }

        /// <summary>
        /// Gets MinorSheetAlignment.
        /// </summary>
        /// <param name="FabricArea">Fabric Area</param>
        /// <returns name="FabricSheetAlignment">FabricSheetAlignment</returns>
        [MultiReturn(new string[] { "FabricSheetAlignment" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> MinorSheetAlignment(Object FabricArea)
        {
            // This mirrors MajorSheetAlignment for the minor direction.
            var result = ServiceFabricArea.MinorSheetAlignment(Initializer.Document, FabricArea);
            return new Dictionary<string, Object>
            {
                { "FabricSheetAlignment", result }
            };
        }

        /// <summary>
        /// Sets MinorSheetAlignment.
        /// </summary>
        /// <param name="FabricArea" default="null">FabricArea</param>
        /// <param name="FabricSheetAlignment" default="null">FabricSheetAlignment</param>
        /// <returns name="FabricArea">FabricArea</returns>
        [MultiReturn(new string[] { "FabricArea" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> MinorSheetAlignment(Object FabricArea, Object FabricSheetAlignment)
        {
            // This mirrors the major alignment setter, returning the area for chaining.
            ServiceFabricArea.MinorSheetAlignment(Initializer.Document, FabricArea, FabricSheetAlignment);
            return new Dictionary<string, Object>
            {
                { "FabricArea", FabricArea }
            };
        }
    }

    /// <summary>
    /// Revit Fabric Area Type
    /// </summary>
    public static class FabricAreaType
    {
        /// <summary>
        /// The static constructor is hidden from the library.
        /// </summary>
        [IsVisibleInDynamoLibrary(false)]
        static FabricAreaType()
        {
        }

        /// <summary>
        /// Create Default FabricAreaType
        /// </summary>
        /// <returns name="FabricAreaType">FabricAreaType</returns>
        [MultiReturn(new string[] { "FabricAreaType" })]
        [IsVisibleInDynamoLibrary(true)]
        public static Dictionary<string, Object> CreateDefault()
        {
            // This creates or obtains a default area type in the open document, and the result is
            // usable as the FabricAreaType input of Create.
            var result = ServiceFabricAreaType.CreateDefaultFabricAreaType(Initializer.Document);
            return new Dictionary<string, Object>
            {
                { "FabricAreaType", result }
            };
        }
    }
}
