/*
 * Gives Dynamo nodes Revit fabric areas. One Create overload lays an area over the host's own
 * boundary and the other over given curve loops; the rest are reader and writer pairs for the
 * area's properties, each pair sharing a name. Each writer first finds its area through Area, then
 * resolves the new value, and only then opens the shared node transaction, so bad input throws
 * before the model is touched. Lengths cross in millimetres and are stored in feet, directions
 * keep their coordinates, and alignments accept an enum value, a name or a number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using BLSystemReinforcement.RevitWrappers;
using CaribouReinforcement.Extensions;
using DS = Autodesk.DesignScript.Geometry;

namespace ServiceReinforcement
{
    /// <summary>Fabric areas: made on a host, their boundary and sheets read, their properties read
    /// and set in millimetres.</summary>
    public static class ServiceFabricArea
    {
        /// <summary>A fabric area over the host's own boundary.</summary>
        public static FabricArea Create(Document doc, object hostElement, object majorDirection, object fabricAreaType, object fabricSheetType)
        {
            // Both types are required here: a null type resolves to the invalid id, which finds no
            // element, so GetElement throws.
            var host = doc.GetElement<Element>(hostElement, nameof(hostElement));
            var direction = majorDirection.ToDirection(nameof(majorDirection));
            var areaTypeId = doc.GetElement<FabricAreaType>(fabricAreaType, nameof(fabricAreaType)).Id;
            var sheetTypeId = doc.GetElement<FabricSheetType>(fabricSheetType, nameof(fabricSheetType)).Id;
            return doc.InTransaction(() => FabricArea.Create(doc, host, direction, areaTypeId, sheetTypeId));
        }

        /// <summary>A fabric area over the given loops, its sheets laid from the origin along the major direction.</summary>
        public static FabricArea Create(Document doc, object hostElement, IList<CurveLoopWrapper> curveLoopWrappers,
            object majorDirection, object majorDirectionOrigin, object fabricAreaType, object fabricSheetType)
        {
            var host = doc.GetElement<Element>(hostElement, nameof(hostElement));
            // A null list, a null wrapper or a wrapper holding a null loop each throw, naming
            // curveLoopWrappers. The loops held by the wrappers go to Revit as they are.
            var loops = (curveLoopWrappers ?? throw new ArgumentException($"{nameof(curveLoopWrappers)}: expected curve loops, got null.", nameof(curveLoopWrappers)))
                .Select(w => w?.CurveLoop ?? throw new ArgumentException($"{nameof(curveLoopWrappers)}: a wrapper holds no curve loop.", nameof(curveLoopWrappers)))
                .ToList();
            var direction = majorDirection.ToDirection(nameof(majorDirection));
            // The origin is a point, so a Dynamo point in mm becomes feet, while the direction
            // above only keeps its coordinates.
            var origin = majorDirectionOrigin.ToPoint(nameof(majorDirectionOrigin));
            var areaTypeId = doc.GetElement<FabricAreaType>(fabricAreaType, nameof(fabricAreaType)).Id;
            var sheetTypeId = doc.GetElement<FabricSheetType>(fabricSheetType, nameof(fabricSheetType)).Id;
            return doc.InTransaction(() => FabricArea.Create(doc, host, loops, direction, origin, areaTypeId, sheetTypeId));
        }

        /// <summary>The curves of every boundary loop, one list.</summary>
        public static List<DS.Curve> GetBoundaryCurves(Document doc, object fabricArea) =>
            Area(doc, fabricArea).CopyCurveLoopsInSketch().SelectMany(loop => loop).Select(c => c.ToDynamoCurve()).ToList();

        /// <summary>
        /// Reads each sheet id the area reports and casts it to FabricSheet.
        /// </summary>
        public static List<FabricSheet> GetFabricSheets(Document doc, object fabricArea) =>
            Area(doc, fabricArea).GetFabricSheetElementIds().Select(id => (FabricSheet)doc.GetElement(id)).ToList();

        /// <summary>Deletes the area and, with it, its sheets, and gives their ids; the host stays.
        /// (Revit's own FabricArea.RemoveFabricReinforcementSystem would keep the sheets as single
        /// sheets; the node asks for them to go with the area.)</summary>
        public static List<ElementId> RemoveFabricReinforcementSystem(Document doc, object fabricArea)
        {
            var area = Area(doc, fabricArea);
            // Document.Delete returns every id it removed: the area's own and those of elements
            // deleted with it.
            return doc.InTransaction(() => doc.Delete(area.Id).ToList());
        }

        /// <summary>
        /// Stored in feet: 0.05 ft reads as 15.24 mm.
        /// </summary>
        public static double CoverOffset(Document doc, object fabricArea) => Area(doc, fabricArea).CoverOffset.ToMillimetres();

        public static void CoverOffset(Document doc, object fabricArea, double offsetMM)
        {
            var area = Area(doc, fabricArea);
            // The value is in mm: 40 mm is set as about 0.131 ft (40 / 304.8).
            doc.InTransaction(() => area.CoverOffset = offsetMM.ToFeet());
        }

        /// <summary>
        /// The direction's coordinates, unscaled.
        /// </summary>
        public static DS.Vector MajorDirection(Document doc, object fabricArea) => Area(doc, fabricArea).Direction.ToDynamoVector();

        /// <summary>
        /// The origin converts from feet to mm.
        /// </summary>
        public static DS.Point MajorDirectionOrigin(Document doc, object fabricArea) => Area(doc, fabricArea).DirectionOrigin.ToDynamoPoint();

        public static FabricAreaType FabricAreaType(Document doc, object fabricArea)
        {
            var area = Area(doc, fabricArea);
            // Reading the type by its id reuses GetElement, so a type of another class throws with
            // the name fabricArea.
            return doc.GetElement<FabricAreaType>(area.GetTypeId(), nameof(fabricArea));
        }

        public static FabricSheetType FabricSheetType(Document doc, object fabricArea)
        {
            var area = Area(doc, fabricArea);
            // Same lookup, for the id of the sheet type the area lays.
            return doc.GetElement<FabricSheetType>(area.FabricSheetTypeId, nameof(fabricArea));
        }

        /// <summary>Gives the area another sheet type; Revit lays its sheets anew.</summary>
        public static void FabricSheetType(Document doc, object fabricArea, object fabricSheetType)
        {
            var area = Area(doc, fabricArea);
            // The new type is resolved before the transaction, so a null or unknown type throws
            // instead of clearing the setting.
            var typeId = doc.GetElement<FabricSheetType>(fabricSheetType, nameof(fabricSheetType)).Id;
            doc.InTransaction(() => area.FabricSheetTypeId = typeId);
        }

        /// <summary>
        /// Converts Revit's feet to mm, e.g. 1 ft reads as 304.8 mm.
        /// </summary>
        public static double MajorLapSpliceLength(Document doc, object fabricArea) => Area(doc, fabricArea).MajorLapSpliceLength.ToMillimetres();

        public static void MajorLapSpliceLength(Document doc, object fabricArea, double lengthMM)
        {
            var area = Area(doc, fabricArea);
            // Converts mm to feet inside the transaction, as for the cover offset.
            doc.InTransaction(() => area.MajorLapSpliceLength = lengthMM.ToFeet());
        }

        /// <summary>
        /// Converts Revit's feet to mm, as the major lap does.
        /// </summary>
        public static double MinorLapSpliceLength(Document doc, object fabricArea) => Area(doc, fabricArea).MinorLapSpliceLength.ToMillimetres();

        public static void MinorLapSpliceLength(Document doc, object fabricArea, double lengthMM)
        {
            var area = Area(doc, fabricArea);
            // Converts mm to feet inside the transaction.
            doc.InTransaction(() => area.MinorLapSpliceLength = lengthMM.ToFeet());
        }

        public static FabricSheetAlignment MajorSheetAlignment(Document doc, object fabricArea) => Area(doc, fabricArea).MajorSheetAlignment;

        public static void MajorSheetAlignment(Document doc, object fabricArea, object fabricSheetAlignment)
        {
            var area = Area(doc, fabricArea);
            // An enum value, its name or a defined number; an undefined name or number throws, so
            // no unknown alignment is set.
            var alignment = fabricSheetAlignment.ToEnum<FabricSheetAlignment>(nameof(fabricSheetAlignment));
            doc.InTransaction(() => area.MajorSheetAlignment = alignment);
        }

        public static FabricSheetAlignment MinorSheetAlignment(Document doc, object fabricArea) => Area(doc, fabricArea).MinorSheetAlignment;

        public static void MinorSheetAlignment(Document doc, object fabricArea, object fabricSheetAlignment)
        {
            var area = Area(doc, fabricArea);
            // Parsed the same way as the major alignment, before the transaction.
            var alignment = fabricSheetAlignment.ToEnum<FabricSheetAlignment>(nameof(fabricSheetAlignment));
            doc.InTransaction(() => area.MinorSheetAlignment = alignment);
        }

        /// <summary>
        /// Finds the area from an element, an id or a number; null or another class throws, naming
        /// fabricArea.
        /// </summary>
        static FabricArea Area(Document doc, object fabricArea) => doc.GetElement<FabricArea>(fabricArea, nameof(fabricArea));
    }
}
