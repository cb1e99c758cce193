/*
 * Builds and edits RebarBendData objects for node calls. Each method casts its object input
 * through the private Get, then reads or assigns one property. None of them opens a transaction,
 * since a RebarBendData is a plain object made with new rather than a document element. Lengths
 * pass through ToMillimetres and ToFeet, and hook angles are rounded to whole degrees on the way
 * in.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using CaribouReinforcement.Extensions;

namespace ServiceReinforcement
{
    /// <summary>Bend data, changed in place: lengths in mm, hook angles in whole degrees.</summary>
    public static class ServiceRebarBendData
    {
        /// <summary>
        /// Cast under the fixed label "RebarBendData"; every accessor below goes through it.
        /// </summary>
        static RebarBendData Get(object rebarBendData) => rebarBendData.Cast<RebarBendData>("RebarBendData");

        /// <summary>
        /// A bend data holding the values of Revit's parameterless constructor.
        /// </summary>
        public static RebarBendData CreateDefault(Document doc) => new RebarBendData();

        /// <summary>
        /// The bar type is required and both hook types are optional. The 0 and 1 suffixes on the
        /// hook and orientation inputs match those of the accessors below.
        /// </summary>
        public static RebarBendData Create(Document doc, object rebarBarType, object rebarHookType0, object rebarHookType1,
            object rebarStyle, object rebarHookOrientation0, object rebarHookOrientation1) =>
            new RebarBendData(
                doc.GetElement<RebarBarType>(rebarBarType, nameof(rebarBarType)),
                doc.GetOptionalElement<RebarHookType>(rebarHookType0, nameof(rebarHookType0)),
                doc.GetOptionalElement<RebarHookType>(rebarHookType1, nameof(rebarHookType1)),
                rebarStyle.ToEnum<RebarStyle>(nameof(rebarStyle)),
                rebarHookOrientation0.ToEnum<RebarHookOrientation>(nameof(rebarHookOrientation0)),
                rebarHookOrientation1.ToEnum<RebarHookOrientation>(nameof(rebarHookOrientation1)));

        public static double GetBarDiameterInMM(Document doc, object rebarBendData) => Get(rebarBendData).BarNominalDiameter.ToMillimetres();
        public static void SetBarDiameterInMM(Document doc, object rebarBendData, double mm) => Get(rebarBendData).BarNominalDiameter = mm.ToFeet();

        public static double GetBendRadiusInMM(Document doc, object rebarBendData) => Get(rebarBendData).BendRadius.ToMillimetres();
        public static void SetBendRadiusInMM(Document doc, object rebarBendData, double mm) => Get(rebarBendData).BendRadius = mm.ToFeet();

        public static int GetHookAngle0(Document doc, object rebarBendData) => Get(rebarBendData).HookAngle0;
        /// <summary>
        /// Math.Round uses banker's rounding, so 90.4 gives 90, 90.5 gives 90 and 91.5 gives 92
        /// before the int cast; SetHookAngle1 rounds the same way.
        /// </summary>
        public static void SetHookAngle0(Document doc, object rebarBendData, double degrees) => Get(rebarBendData).HookAngle0 = (int)Math.Round(degrees);

        public static int GetHookAngle1(Document doc, object rebarBendData) => Get(rebarBendData).HookAngle1;
        public static void SetHookAngle1(Document doc, object rebarBendData, double degrees) => Get(rebarBendData).HookAngle1 = (int)Math.Round(degrees);

        /// <summary>
        /// One hook bend radius property, with no 0 and 1 pair, unlike the hook lengths and angles.
        /// </summary>
        public static double GetHookBendRadius(Document doc, object rebarBendData) => Get(rebarBendData).HookBendRadius.ToMillimetres();
        public static void SetHookBendRadius(Document doc, object rebarBendData, double mm) => Get(rebarBendData).HookBendRadius = mm.ToFeet();

        public static double GetHookLength0(Document doc, object rebarBendData) => Get(rebarBendData).HookLength0.ToMillimetres();
        public static void SetHookLength0(Document doc, object rebarBendData, double mm) => Get(rebarBendData).HookLength0 = mm.ToFeet();

        public static double GetHookLength1(Document doc, object rebarBendData) => Get(rebarBendData).HookLength1.ToMillimetres();
        public static void SetHookLength1(Document doc, object rebarBendData, double mm) => Get(rebarBendData).HookLength1 = mm.ToFeet();

        /// <summary>
        /// Orientations come back as the enum itself. The setters take any input ToEnum accepts.
        /// </summary>
        public static RebarHookOrientation GetRebarHookOrientation0(Document doc, object rebarBendData) => Get(rebarBendData).HookOrient0;
        public static void SetRebarHookOrientation0(Document doc, object rebarBendData, object rebarHookOrientation) =>
            Get(rebarBendData).HookOrient0 = rebarHookOrientation.ToEnum<RebarHookOrientation>(nameof(rebarHookOrientation));

        public static RebarHookOrientation GetRebarHookOrientation1(Document doc, object rebarBendData) => Get(rebarBendData).HookOrient1;
        public static void SetRebarHookOrientation1(Document doc, object rebarBendData, object rebarHookOrientation) =>
            Get(rebarBendData).HookOrient1 = rebarHookOrientation.ToEnum<RebarHookOrientation>(nameof(rebarHookOrientation));
    }
}
