/*
 * Gives Dynamo nodes Revit fabric sheet types: making the default type, reading wire items and
 * layout values, and setting the major and minor wire layouts and lap splices. Every change goes
 * through Change, which resolves the type and then runs the edit inside the shared node
 * transaction. Reads go straight through Type without a transaction. Lengths enter in mm and are
 * set in feet, wire counts pass as they are, and readers turn feet back into mm.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using CaribouReinforcement.Extensions;

namespace ServiceReinforcement
{
    /// <summary>Fabric sheet types: the default type, wire items, the eight layouts and what they
    /// work out, every length in millimetres and the reinforcement area per width in mm²/mm.</summary>
    public static class ServiceFabricSheetType
    {
        /// <summary>A new fabric sheet type of Revit's default; the type itself, not its id.</summary>
        public static FabricSheetType CreateDefaultFabricSheetType(Document doc) =>
            doc.InTransaction(() => (FabricSheetType)doc.GetElement(FabricSheetType.CreateDefaultFabricSheetType(doc)));

        /// <summary>
        /// Revit's IsCustom on the resolved type, read without a transaction.
        /// </summary>
        public static bool IsCustom(Document doc, object fabricSheetType) => Type(doc, fabricSheetType).IsCustom();

        /// <summary>The wire at the index (from 0) of a custom type, the direction given as a value,
        /// a name or 0 (major) / 1 (minor).</summary>
        public static FabricWireItem GetWireItem(Document doc, object fabricSheetType, int wireIndex, object wireDistributionDirection)
        {
            var type = Type(doc, fabricSheetType);
            // The direction is parsed first by ToEnum; the index is passed on as given, with no
            // range check here.
            return type.GetWireItem(wireIndex, wireDistributionDirection.ToEnum<WireDistributionDirection>(nameof(wireDistributionDirection)));
        }

        /// <summary>
        /// A major layout takes the overall width and the minor overhangs. Actual spacing takes
        /// only the start overhang and the spacing: 2400 mm width, 50 mm overhang and 200 mm
        /// spacing are set as about 7.874, 0.164 and 0.656 ft.
        /// </summary>
        public static void SetMajorLayoutAsActualSpacing(Document doc, object fabricSheetType, double overallWidth, double minorStartOverhang, double spacing) =>
            Change(doc, fabricSheetType, t => t.SetMajorLayoutAsActualSpacing(overallWidth.ToFeet(), minorStartOverhang.ToFeet(), spacing.ToFeet()));

        /// <summary>
        /// Fixed number takes both overhangs and a wire count; the count is not converted.
        /// </summary>
        public static void SetMajorLayoutAsFixedNumber(Document doc, object fabricSheetType, double overallWidth, double minorStartOverhang, double minorEndOverhang, int numberOfWires) =>
            Change(doc, fabricSheetType, t => t.SetMajorLayoutAsFixedNumber(overallWidth.ToFeet(), minorStartOverhang.ToFeet(), minorEndOverhang.ToFeet(), numberOfWires));

        /// <summary>
        /// Maximum spacing takes both overhangs and the spacing, all turned into feet.
        /// </summary>
        public static void SetMajorLayoutAsMaximumSpacing(Document doc, object fabricSheetType, double overallWidth, double minorStartOverhang, double minorEndOverhang, double spacing) =>
            Change(doc, fabricSheetType, t => t.SetMajorLayoutAsMaximumSpacing(overallWidth.ToFeet(), minorStartOverhang.ToFeet(), minorEndOverhang.ToFeet(), spacing.ToFeet()));

        /// <summary>
        /// Number with spacing takes the start overhang, the wire count and the spacing.
        /// </summary>
        public static void SetMajorLayoutAsNumberWithSpacing(Document doc, object fabricSheetType, double overallWidth, double minorStartOverhang, int numberOfWires, double spacing) =>
            Change(doc, fabricSheetType, t => t.SetMajorLayoutAsNumberWithSpacing(overallWidth.ToFeet(), minorStartOverhang.ToFeet(), numberOfWires, spacing.ToFeet()));

        /// <summary>
        /// The minor layouts mirror the major ones, with the overall length and the major
        /// overhangs. Actual spacing takes the start overhang and the spacing.
        /// </summary>
        public static void SetMinorLayoutAsActualSpacing(Document doc, object fabricSheetType, double overallLength, double majorStartOverhang, double spacing) =>
            Change(doc, fabricSheetType, t => t.SetMinorLayoutAsActualSpacing(overallLength.ToFeet(), majorStartOverhang.ToFeet(), spacing.ToFeet()));

        /// <summary>
        /// Fixed number takes both major overhangs and an unconverted wire count.
        /// </summary>
        public static void SetMinorLayoutAsFixedNumber(Document doc, object fabricSheetType, double overallLength, double majorStartOverhang, double majorEndOverhang, int numberOfWires) =>
            Change(doc, fabricSheetType, t => t.SetMinorLayoutAsFixedNumber(overallLength.ToFeet(), majorStartOverhang.ToFeet(), majorEndOverhang.ToFeet(), numberOfWires));

        /// <summary>
        /// Maximum spacing takes both major overhangs and the spacing.
        /// </summary>
        public static void SetMinorLayoutAsMaximumSpacing(Document doc, object fabricSheetType, double overallLength, double majorStartOverhang, double majorEndOverhang, double spacing) =>
            Change(doc, fabricSheetType, t => t.SetMinorLayoutAsMaximumSpacing(overallLength.ToFeet(), majorStartOverhang.ToFeet(), majorEndOverhang.ToFeet(), spacing.ToFeet()));

        /// <summary>
        /// Number with spacing takes the start overhang, the count and the spacing.
        /// </summary>
        public static void SetMinorLayoutAsNumberWithSpacing(Document doc, object fabricSheetType, double overallLength, double majorStartOverhang, int numberOfWires, double spacing) =>
            Change(doc, fabricSheetType, t => t.SetMinorLayoutAsNumberWithSpacing(overallLength.ToFeet(), majorStartOverhang.ToFeet(), numberOfWires, spacing.ToFeet()));

        /// <summary>
        /// Each length reader converts feet to mm, e.g. 0.5 ft reads as 152.4 mm.
        /// </summary>
        public static double MajorEndOverhang(Document doc, object fabricSheetType) => Type(doc, fabricSheetType).MajorEndOverhang.ToMillimetres();
        public static double MajorLapSpliceLength(Document doc, object fabricSheetType) => Type(doc, fabricSheetType).MajorLapSpliceLength.ToMillimetres();
        /// <summary>
        /// Wire counts are whole numbers and pass unconverted.
        /// </summary>
        public static int MajorNumberOfWires(Document doc, object fabricSheetType) => Type(doc, fabricSheetType).MajorNumberOfWires;
        public static double MajorSpacing(Document doc, object fabricSheetType) => Type(doc, fabricSheetType).MajorSpacing.ToMillimetres();
        public static double MajorStartOverhang(Document doc, object fabricSheetType) => Type(doc, fabricSheetType).MajorStartOverhang.ToMillimetres();
        public static double MinorEndOverhang(Document doc, object fabricSheetType) => Type(doc, fabricSheetType).MinorEndOverhang.ToMillimetres();
        public static double MinorLapSpliceLength(Document doc, object fabricSheetType) => Type(doc, fabricSheetType).MinorLapSpliceLength.ToMillimetres();
        public static int MinorNumberOfWires(Document doc, object fabricSheetType) => Type(doc, fabricSheetType).MinorNumberOfWires;
        public static double MinorSpacing(Document doc, object fabricSheetType) => Type(doc, fabricSheetType).MinorSpacing.ToMillimetres();
        public static double MinorStartOverhang(Document doc, object fabricSheetType) => Type(doc, fabricSheetType).MinorStartOverhang.ToMillimetres();
        public static double OverallLength(Document doc, object fabricSheetType) => Type(doc, fabricSheetType).OverallLength.ToMillimetres();
        public static double OverallWidth(Document doc, object fabricSheetType) => Type(doc, fabricSheetType).OverallWidth.ToMillimetres();

        /// <summary>Revit's ft²/ft as mm²/mm: a length, so it converts as one.</summary>
        public static double MajorReinforcementArea(Document doc, object fabricSheetType) => Type(doc, fabricSheetType).MajorReinforcementArea.ToMillimetres();
        /// <summary>
        /// Same conversion as the major area: 0.01 ft²/ft reads as 3.048 mm²/mm.
        /// </summary>
        public static double MinorReinforcementArea(Document doc, object fabricSheetType) => Type(doc, fabricSheetType).MinorReinforcementArea.ToMillimetres();

        /// <summary>
        /// The lap splice is given in mm and set in feet through Change.
        /// </summary>
        public static void MajorLapSpliceLength(Document doc, object fabricSheetType, double value) =>
            Change(doc, fabricSheetType, t => t.MajorLapSpliceLength = value.ToFeet());

        /// <summary>
        /// The minor lap splice goes from mm to feet through Change.
        /// </summary>
        public static void MinorLapSpliceLength(Document doc, object fabricSheetType, double value) =>
            Change(doc, fabricSheetType, t => t.MinorLapSpliceLength = value.ToFeet());

        /// <summary>
        /// Finds the type from an element, an id or a number; null or another class throws, naming
        /// fabricSheetType.
        /// </summary>
        static FabricSheetType Type(Document doc, object fabricSheetType) => doc.GetElement<FabricSheetType>(fabricSheetType, nameof(fabricSheetType));

        /// <summary>
        /// Resolves the type before calling InTransaction, so an unknown type throws before any
        /// transaction opens; the edit runs inside, and TransactionTaskDone runs even if it throws.
        /// </summary>
        static void Change(Document doc, object fabricSheetType, Action<FabricSheetType> change)
        {
            var type = Type(doc, fabricSheetType);
            doc.InTransaction(() => change(type));
        }
    }
}
