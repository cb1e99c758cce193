/*
 * Gives Dynamo nodes single Revit fabric sheets: flat or bent creation on a host, the bend profile
 * as a CurveLoopWrapper, the wire centrelines as Dynamo curves, and cut length and cover offset in
 * millimetres. Inputs resolve before the shared node transaction opens, so a bad element or
 * profile throws first, and reads open no transaction. Sheet and Profile are the checks every
 * method shares, and Wrap turns a profile returned by Revit back into a wrapper.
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
    /// <summary>Single fabric sheets, flat or bent: made on a host, their bend profile and wires
    /// read, their lengths read and set in millimetres.</summary>
    public static class ServiceFabricSheet
    {
        /// <summary>
        /// Makes a flat sheet; Revit's overload takes the host element itself.
        /// </summary>
        public static FabricSheet Create(Document doc, object hostElement, object fabricSheetType)
        {
            var host = doc.GetElement<Element>(hostElement, nameof(hostElement));
            var typeId = doc.GetElement<FabricSheetType>(fabricSheetType, nameof(fabricSheetType)).Id;
            return doc.InTransaction(() => FabricSheet.Create(doc, host, typeId));
        }

        /// <summary>A sheet bent along the wrapper's profile.</summary>
        public static FabricSheet Create(Document doc, object hostElement, object fabricSheetType, CurveLoopWrapper curveLoopWrapper)
        {
            // The bent overload passes the host's id, which is what Revit's profile overload
            // takes.
            var hostId = doc.GetElement<Element>(hostElement, nameof(hostElement)).Id;
            var typeId = doc.GetElement<FabricSheetType>(fabricSheetType, nameof(fabricSheetType)).Id;
            // Checked before the transaction, so a missing profile throws first.
            var profile = Profile(curveLoopWrapper, nameof(curveLoopWrapper));
            return doc.InTransaction(() => FabricSheet.Create(doc, hostId, typeId, profile));
        }

        /// <summary>The profile without fillets; null for a flat sheet, which has none.</summary>
        public static CurveLoopWrapper GetBendProfile(Document doc, object fabricSheet) =>
            Wrap(Sheet(doc, fabricSheet).GetBendProfile());

        /// <summary>
        /// Wrapped like GetBendProfile; it is null when Revit returns no profile.
        /// </summary>
        public static CurveLoopWrapper GetBendProfileWithFillets(Document doc, object fabricSheet) =>
            Wrap(Sheet(doc, fabricSheet).GetBendProfileWithFillets());

        public static void SetBendProfile(Document doc, object fabricSheet, CurveLoopWrapper curveLoopWrapper)
        {
            var sheet = Sheet(doc, fabricSheet);
            var profile = Profile(curveLoopWrapper, nameof(curveLoopWrapper));
            // Replaces the sheet's profile with the wrapper's loop inside the transaction.
            doc.InTransaction(() => sheet.SetBendProfile(profile));
        }

        /// <summary>The wires of both directions, major first.</summary>
        public static List<DS.Curve> GetWireCenterlines(Document doc, object fabricSheet) =>
            Sheet(doc, fabricSheet).GetWireCenterlines().Select(c => c.ToDynamoCurve()).ToList();

        /// <summary>The wires of one direction, given as a value, a name or 0 (major) / 1 (minor).</summary>
        public static List<DS.Curve> GetWireCenterlines(Document doc, object fabricSheet, object wireDistributionDirection)
        {
            var sheet = Sheet(doc, fabricSheet);
            // ToEnum accepts the enum value, its name or a defined number; anything else throws,
            // naming wireDistributionDirection.
            var direction = wireDistributionDirection.ToEnum<WireDistributionDirection>(nameof(wireDistributionDirection));
            return sheet.GetWireCenterlines(direction).Select(c => c.ToDynamoCurve()).ToList();
        }

        /// <summary>
        /// Feet to mm: 3 ft reads as 914.4.
        /// </summary>
        public static double BentFabricLongitudinalCutLength(Document doc, object fabricSheet) =>
            Sheet(doc, fabricSheet).BentFabricLongitudinalCutLength.ToMillimetres();

        public static void BentFabricLongitudinalCutLength(Document doc, object fabricSheet, double lengthmm)
        {
            var sheet = Sheet(doc, fabricSheet);
            // mm to feet: 1000 mm is set as about 3.281 ft.
            doc.InTransaction(() => sheet.BentFabricLongitudinalCutLength = lengthmm.ToFeet());
        }

        public static double CoverOffset(Document doc, object fabricSheet) => Sheet(doc, fabricSheet).CoverOffset.ToMillimetres();

        public static void CoverOffset(Document doc, object fabricSheet, double lengthmm)
        {
            var sheet = Sheet(doc, fabricSheet);
            // The cover offset goes from mm to feet inside the transaction.
            doc.InTransaction(() => sheet.CoverOffset = lengthmm.ToFeet());
        }

        /// <summary>
        /// Finds the sheet from an element, an id or a number; null or another class throws, naming
        /// fabricSheet.
        /// </summary>
        static FabricSheet Sheet(Document doc, object fabricSheet) => doc.GetElement<FabricSheet>(fabricSheet, nameof(fabricSheet));

        /// <summary>
        /// The message tells a null wrapper apart from a wrapper whose CurveLoop was set to null.
        /// </summary>
        static CurveLoop Profile(CurveLoopWrapper wrapper, string name) =>
            wrapper?.CurveLoop ?? throw new ArgumentException($"{name}: expected a curve loop wrapper holding the bend profile, got {(wrapper == null ? "null" : "an empty wrapper")}.", name);

        /// <summary>
        /// Null stays null, so a sheet with no profile gives null; otherwise Revit's loop goes into
        /// a new wrapper.
        /// </summary>
        static CurveLoopWrapper Wrap(CurveLoop profile) => profile == null ? null : new CurveLoopWrapper { CurveLoop = profile };
    }
}
