/*
 * Tests the fabric area, fabric sheet, sheet type and span symbol nodes, and the
 * ServiceReinforcement calls under them, on the 10 ft by 6 ft floor and the 3D view that ModelTest
 * sets up. Node outputs are dictionaries with one port, read through Out. Lengths go in as
 * millimetres, are stored by Revit in feet and come back as millimetres, so expected values are
 * often written as feet times Mm. Profile and CustomType build inputs directly in Revit feet;
 * CustomType runs inside a Model transaction because it adds elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BLSystemReinforcement.RevitWrappers;
using ServiceReinforcement;
using Xunit;
using Area = Fabrics.FabricArea;
using DB = Autodesk.Revit.DB;
using DS = Autodesk.DesignScript.Geometry;
using Sheet = Fabrics.FabricSheet;
using Structure = Autodesk.Revit.DB.Structure;
using TypeOf = Fabrics.FabricSheetType.Properties;
using Types = Fabrics.FabricSheetType.Methods;

namespace CaribouReinforcement.Tests
{
    public class FabricTests : ModelTest
    {
        /// <summary>
        /// Millimetres per foot: feet times Mm gives the millimetres the nodes report.
        /// </summary>
        const double Mm = 304.8;

        // What a node gives on its one port.
        static T Out<T>(IDictionary<string, object> outputs) => (T)outputs.Values.Single();

        /// <summary>
        /// The created sheet type is passed around as a plain object, just as a node output would
        /// be.
        /// </summary>
        static object DefaultSheetType() => Out<object>(Types.CreateDefault());

        // Lines through points (x, z) in feet, at y = 0.
        static CurveLoopWrapper Profile(params double[] xz) => new CurveLoopWrapper
        {
            CurveLoop = DB.CurveLoop.Create(Enumerable.Range(0, xz.Length / 2 - 1).Select(i => (DB.Curve)DB.Line.CreateBound(
                new DB.XYZ(xz[2 * i], 0, xz[2 * i + 1]), new DB.XYZ(xz[2 * i + 2], 0, xz[2 * i + 3]))).ToList()),
        };

        /// <summary>
        /// Curves count as the same when their string forms match one by one, in the same order.
        /// </summary>
        static void SameCurves(CurveLoopWrapper expected, CurveLoopWrapper actual) =>
            Assert.Equal(expected.CurveLoop.Select(c => c.ToString()), actual.CurveLoop.Select(c => c.ToString()));

        // A custom sheet type: two major wires, three minor ones.
        (Structure.FabricSheetType Type, IList<Structure.FabricWireItem> Minor) CustomType() => Model(() =>
        {
            // The wire type element id that every custom wire item uses.
            var wire = Structure.FabricWireType.CreateDefaultFabricWireType(Doc);
            var type = (Structure.FabricSheetType)Doc.GetElement(Structure.FabricSheetType.CreateDefaultFabricSheetType(Doc));
            // Each item is placed at the given distance in feet, with a 1.5 ft wire length and the
            // default wire type.
            List<Structure.FabricWireItem> Items(params double[] distances) => distances.Select(d => Structure.FabricWireItem.Create(d, 1.5, wire, 0)).ToList();
            // Three minor items; the major list passed next has two, the counts that the later
            // wire-index tests rely on.
            var minor = Items(0.5, 0.5, 0.25);
            type.SetLayoutAsCustomPattern(0.25, 0.25, minor, Items(1, 0.25));
            // The minor list is returned so a test can check that GetWireItem gives back these
            // same item objects.
            return (type, minor);
        });

        [Fact]
        public void FabricAreaFillsItsBoundaryWithSheetsKeepsItsPropertiesAndGoesWithThemNotTheHost()
        {
            var areaType = Out<object>(Area.FabricAreaType.CreateDefault());
            var sheetType = DefaultSheetType();
            // The default sheet is 4 ft long and 2 ft wide; the floor 10 ft by 6 ft.
            var onHost = Out<object>(Area.Methods.Create(Floor, DS.Vector.ByCoordinates(1, 0, 0), areaType, sheetType));
            // Sheets 4 ft along X and 2 ft across: three along the 10 ft and three across the 6 ft
            // give 9.
            Assert.Equal(9, Out<IList<Structure.FabricSheet>>(Area.Methods.GetFabricSheets(onHost)).Count);
            // The boundary follows the floor edge: 2 × (10 + 6) ft = 32 ft, read back in
            // millimetres.
            Assert.Equal(2 * (10 + 6) * Mm, Out<IList<DS.Curve>>(Area.Methods.GetBoundaryCurves(onHost)).Sum(c => c.Length), 6);

            // Along Y from 1 ft: three rows from -3 ft to 9 ft cover 0 to 6 ft, five columns 10 ft.
            var area = Out<object>(Area.Methods.Create(Floor, new List<CurveLoopWrapper> { new CurveLoopWrapper { CurveLoop = Rectangle(10, 6) } },
                DS.Vector.ByCoordinates(0, 2, 0), DS.Point.ByCoordinates(0, Mm, 0), areaType, sheetType));
            // Three rows of five columns give 15 sheets.
            Assert.Equal(15, Out<IList<Structure.FabricSheet>>(Area.Methods.GetFabricSheets(area)).Count);
            // The major direction (0,2,0) comes back as a unit vector, while the origin keeps its
            // millimetre value.
            Assert.Equal("Vector(X = 0, Y = 1, Z = 0)", Out<DS.Vector>(Area.Properties.MajorDirection(area)).ToString());
            Assert.Equal("Point(X = 0, Y = 304.8, Z = 0)", Out<DS.Point>(Area.Properties.MajorDirectionOrigin(area)).ToString());
            // The area returns the same type objects it was given.
            Assert.Same(areaType, Out<object>(Area.Properties.FabricAreaType(area)));
            Assert.Same(sheetType, Out<object>(Area.Properties.FabricSheetType(area)));

            // A second default sheet type is a separate element, so a type change can be seen on
            // the sheets.
            var otherType = (DB.Element)DefaultSheetType();
            Area.Properties.FabricSheetType(area, otherType);
            Area.Properties.CoverOffset(area, 25);
            Area.Properties.MajorLapSpliceLength(area, 300);
            Area.Properties.MinorLapSpliceLength(area, 200);
            // Sheet alignment is accepted either as a name string or as an enum value.
            Area.Properties.MajorSheetAlignment(area, "BothEdges");
            Area.Properties.MinorSheetAlignment(area, Structure.FabricSheetAlignment.EndingEdge);
            var sheets = Out<IList<Structure.FabricSheet>>(Area.Methods.GetFabricSheets(area));
            // Changing the sheet type regenerates the sheets, and every one of them takes the new
            // type.
            Assert.All(sheets, s => Assert.Equal(otherType.Id, s.GetTypeId()));
            // The millimetre values set above read back unchanged after passing through feet.
            Assert.Equal(new[] { 25.0, 300, 200 }, new[] { Area.Properties.CoverOffset(area), Area.Properties.MajorLapSpliceLength(area),
                Area.Properties.MinorLapSpliceLength(area) }.Select(o => Math.Round(Out<double>(o), 9)));
            Assert.Equal(new object[] { Structure.FabricSheetAlignment.BothEdges, Structure.FabricSheetAlignment.EndingEdge },
                new[] { Area.Properties.MajorSheetAlignment(area), Area.Properties.MinorSheetAlignment(area) }.Select(Out<object>));

            // Removing the system deletes the area and its sheets and returns their ids.
            var removed = Out<IList<DB.ElementId>>(Area.Methods.RemoveFabricReinforcementSystem(area));
            // Both lists are ordered by id value, so only membership is compared and not the order
            // of removal.
            Assert.Equal(sheets.Select(s => s.Id).Append(((DB.Element)area).Id).OrderBy(id => id.Value), removed.OrderBy(id => id.Value));
            // The host floor survives while the area is gone.
            Assert.Same(Floor, Doc.GetElement(Floor.Id));
            Assert.Null(Doc.GetElement(((DB.Element)area).Id));
        }

        [Fact]
        public void FabricSheetIsMadeFlatOrBentAndGivesItsWiresProfileAndLengths()
        {
            var type = (Structure.FabricSheetType)DefaultSheetType();
            var flat = Out<Structure.FabricSheet>(Sheet.Methods.Create(Floor, type));
            Assert.Equal(Floor.Id, flat.HostId);
            // A flat sheet has no bend profile, so the node yields null.
            Assert.Null(Out<CurveLoopWrapper>(Sheet.Methods.GetBendProfile(flat)));
            // With no direction given, the centerlines of both wire sets come back together.
            Assert.Equal(type.MajorNumberOfWires + type.MinorNumberOfWires, Out<IList<DS.Curve>>(Sheet.Methods.GetWireCenterlines(flat)).Count);
            // Direction 1 selects the minor wires, each as long as the sheet's overall width.
            Assert.All(Out<IList<DS.Curve>>(Sheet.Methods.GetWireCenterlines(flat, 1)), w => Assert.Equal(type.OverallWidth * Mm, w.Length, 6));
            Sheet.Properties.CoverOffset(flat, 20);
            Assert.Equal(20, Out<double>(Sheet.Properties.CoverOffset(flat)), 9);

            // An L: 4 ft along X, then 2 ft up; each major wire follows its two lines.
            var bent = Out<Structure.FabricSheet>(Sheet.Methods.Create(Floor, type, Profile(0, 0, 4, 0, 4, 2)));
            // On the two-segment L, each major wire gives one curve per segment, so twice as many
            // curves as wires.
            Assert.Equal(2 * type.MajorNumberOfWires, Out<IList<DS.Curve>>(Sheet.Methods.GetWireCenterlines(bent, "Major")).Count);
            SameCurves(Profile(0, 0, 4, 0, 4, 2), Out<CurveLoopWrapper>(Sheet.Methods.GetBendProfile(bent)));
            Sheet.Methods.SetBendProfile(bent, Profile(0, 0, 3, 0, 3, 1));
            // For a profile of straight lines, the filleted profile reads back the same as the one
            // set.
            SameCurves(Profile(0, 0, 3, 0, 3, 1), Out<CurveLoopWrapper>(Sheet.Methods.GetBendProfileWithFillets(bent)));
            // The cut length is given in millimetres and is read back as 600.
            Sheet.Properties.BentFabricLongitudinalCutLength(bent, 600);
            Assert.Equal(600, Out<double>(Sheet.Properties.BentFabricLongitudinalCutLength(bent)), 9);
            // Each major wire now follows the first 600 mm of the profile only.
            Assert.Equal(Enumerable.Repeat(600.0, type.MajorNumberOfWires),
                Out<IList<DS.Curve>>(Sheet.Methods.GetWireCenterlines(bent, "Major")).Select(w => Math.Round(w.Length, 6)));
        }

        [Fact]
        public void FabricSheetTypeLaysItsWiresEightWaysAndGivesWhatFollows()
        {
            var type = DefaultSheetType();
            // The default type uses a standard layout, not a custom one.
            Assert.False(Out<bool>(Types.IsCustom(type, 0)));
            // Read calls each property node on the type and rounds its value to nine places, so
            // small conversion noise through feet drops out.
            double[] Read(params Func<object, IDictionary<string, object>>[] nodes) =>
                nodes.Select(node => Math.Round(Convert.ToDouble(Out<object>(node(type))), 9)).ToArray();
            // What a major layout sets: wire count, spacing, the minor start and end overhangs,
            // and the overall width.
            double[] Major() => Read(TypeOf.MajorNumberOfWires, TypeOf.MajorSpacing, TypeOf.MinorStartOverhang, TypeOf.MinorEndOverhang, TypeOf.OverallWidth);
            // The minor counterpart: wire count, spacing, the major overhangs, and the overall
            // length.
            double[] Minor() => Read(TypeOf.MinorNumberOfWires, TypeOf.MinorSpacing, TypeOf.MajorStartOverhang, TypeOf.MajorEndOverhang, TypeOf.OverallLength);

            // Width 1000, start overhang 50, spacing 200: floor(950 / 200) + 1 = 5 wires, and the
            // end overhang is 1000 − 50 − 800 = 150.
            Types.SetMajorLayoutAsActualSpacing(type, 1000, 50, 200);
            Assert.Equal(new double[] { 5, 200, 50, 150, 1000 }, Major());
            // Ten wires fill the 1000 − 50 − 50 = 900 mm between the overhangs, so the spacing is
            // 900 / 9 = 100.
            Types.SetMajorLayoutAsFixedNumber(type, 1000, 50, 50, 10);
            Assert.Equal(new double[] { 10, 100, 50, 50, 1000 }, Major());
            // 900 mm at no more than 250 needs ceil(3.6) = 4 gaps, so the spacing is 225 and there
            // are 5 wires.
            Types.SetMajorLayoutAsMaximumSpacing(type, 1000, 50, 50, 250);
            Assert.Equal(new double[] { 5, 225, 50, 50, 1000 }, Major());
            // Four wires 250 apart span 750, leaving 1000 − 100 − 750 = 150 at the end.
            Types.SetMajorLayoutAsNumberWithSpacing(type, 1000, 100, 4, 250);
            Assert.Equal(new double[] { 4, 250, 100, 150, 1000 }, Major());
            // floor(1900 / 300) = 6 gaps give 7 wires, leaving 2000 − 100 − 1800 = 100 at the end.
            Types.SetMinorLayoutAsActualSpacing(type, 2000, 100, 300);
            Assert.Equal(new double[] { 7, 300, 100, 100, 2000 }, Minor());
            // (2000 − 100 − 50) / 5 gaps = 370.
            Types.SetMinorLayoutAsFixedNumber(type, 2000, 100, 50, 6);
            Assert.Equal(new double[] { 6, 370, 100, 50, 2000 }, Minor());
            // The 1800 mm between overhangs at no more than 400 needs 5 gaps, so the spacing is
            // 360 and there are 6 wires.
            Types.SetMinorLayoutAsMaximumSpacing(type, 2000, 100, 100, 400);
            Assert.Equal(new double[] { 6, 360, 100, 100, 2000 }, Minor());
            // Three wires 500 apart span 1000, leaving 2000 − 50 − 1000 = 950 at the end.
            Types.SetMinorLayoutAsNumberWithSpacing(type, 2000, 50, 3, 500);
            Assert.Equal(new double[] { 3, 500, 50, 950, 2000 }, Minor());
            // A fixed number of one wire is rejected, and the exception names the parameter.
            Assert.Equal("number", Assert.Throws<ArgumentOutOfRangeException>(() => Types.SetMajorLayoutAsFixedNumber(type, 1000, 100, 100, 1)).ParamName);

            // A wire's cross-section over the spacing, in mm²/mm.
            var diameter = ((Structure.FabricWireType)Doc.GetElement(((Structure.FabricSheetType)type).MajorDirectionWireType)).WireDiameter * Mm;
            // The area per millimetre is πd²/4 over the spacing left by the last layouts: 250 for
            // major and 500 for minor.
            Assert.Equal(new[] { Math.PI * diameter * diameter / 4 / 250, Math.PI * diameter * diameter / 4 / 500 }.Select(a => Math.Round(a, 9)),
                Read(TypeOf.MajorReinforcementArea, TypeOf.MinorReinforcementArea));

            TypeOf.MajorLapSpliceLength(type, 300);
            TypeOf.MinorLapSpliceLength(type, 250);
            // Lap splice lengths set in millimetres read back as given.
            Assert.Equal(new double[] { 300, 250 }, Read(TypeOf.MajorLapSpliceLength, TypeOf.MinorLapSpliceLength));

            var custom = CustomType();
            Assert.True(Out<bool>(Types.IsCustom(custom.Type, 0)));
            // Index 1 in the minor direction returns the very item object the type was built with.
            Assert.Same(custom.Minor[1], Out<object>(Types.GetWireItem(custom.Type, 1, "Minor")));
            // Two 8 mm major wires across the custom type's 457.2 mm.
            Assert.Equal(Math.Round(2 * Math.PI * 8 * 8 / 4 / 457.2, 9), Math.Round(Out<double>(TypeOf.MajorReinforcementArea(custom.Type)), 9));
        }

        [Fact]
        public void SpanSymbolIsPlacedInTheViewOnTheSheetAtThePoint()
        {
            // Needs a sheet on the floor for the symbol to tag.
            var sheet = Out<DB.Element>(Sheet.Methods.Create(Floor, DefaultSheetType()));
            // The point (304.8, 609.6) mm is placed at (1,2) ft; the last argument is left null.
            var symbol = Out<Structure.FabricReinSpanSymbol>(Fabrics.FabricReinSpanSymbol.Create(View, sheet.Id, DS.Point.ByCoordinates(Mm, 2 * Mm, 0), null));
            Assert.Equal(View.Id, symbol.OwnerViewId);
            // The symbol tags exactly the one sheet.
            Assert.Equal(sheet.Id, symbol.GetTaggedLocalElementIds().Single());
            Assert.True(new DB.XYZ(1, 2, 0).IsAlmostEqualTo(symbol.TagHeadPosition));
        }

        [Fact]
        public void WireDirectionIsAValueNameOrNumberAndBothAreMajorThenMinor()
        {
            var sheet = Out<object>(Sheet.Methods.Create(Floor, DefaultSheetType()));
            // Calls the service layer directly with the document, passing the direction as an
            // untyped object as nodes do.
            IEnumerable<string> Wires(object direction) => ServiceFabricSheet.GetWireCenterlines(Doc, sheet, direction).Select(c => c.ToString());
            var major = Wires(Structure.WireDistributionDirection.Major).ToList();
            var minor = Wires(Structure.WireDistributionDirection.Minor).ToList();
            Assert.NotEqual(major, minor);
            // The enum value, its name and its number all select the same wires: 0 for major, 1
            // for minor.
            Assert.Equal(major, Wires("Major"));
            Assert.Equal(major, Wires(0));
            Assert.Equal(minor, Wires("Minor"));
            Assert.Equal(minor, Wires(1));
            // With no direction, the major wires come first and then the minor wires.
            Assert.Equal(major.Concat(minor), ServiceFabricSheet.GetWireCenterlines(Doc, sheet).Select(c => c.ToString()));
            // An unknown name, an out-of-range number and null are each rejected, and the message
            // names the parameter.
            foreach (var wrong in new object[] { "Diagonal", 2, null })
                Assert.Contains("wireDistributionDirection", Assert.Throws<ArgumentException>(() => Wires(wrong)).Message);
        }

        [Fact]
        public void LengthsGoInAsMillimetresAreKeptInFeetAndComeBackAsGiven()
        {
            // The service layer is used here, so raw Revit properties in feet can be compared with
            // the millimetre getters.
            var area = ServiceFabricArea.Create(Doc, Floor, DB.XYZ.BasisX, ServiceFabricAreaType.CreateDefaultFabricAreaType(Doc), DefaultSheetType());
            var bent = ServiceFabricSheet.Create(Doc, Floor, DefaultSheetType(), Profile(0, 0, 4, 0, 4, 2));
            var type = ServiceFabricSheetType.CreateDefaultFabricSheetType(Doc);
            // 38.1 mm is 0.125 ft.
            ServiceFabricArea.CoverOffset(Doc, area, 38.1);
            // 914.4 mm is 3 ft.
            ServiceFabricSheet.BentFabricLongitudinalCutLength(Doc, bent, 914.4);
            // A 609.6 mm (2 ft) width with 76.2 mm overhangs on each side leaves 457.2 mm for 2
            // gaps, so the spacing is 228.6 mm, or 0.75 ft.
            ServiceFabricSheetType.SetMajorLayoutAsFixedNumber(Doc, type, 609.6, 76.2, 76.2, 3);
            // Stored values are rounded to twelve places, as they are raw feet.
            Assert.Equal(new[] { 0.125, 3, 2, 0.75 }, new[] { area.CoverOffset, bent.BentFabricLongitudinalCutLength, type.OverallWidth, type.MajorSpacing }
                .Select(ft => Math.Round(ft, 12)));
            // The getters turn the same values back into the millimetres first given.
            Assert.Equal(new[] { 38.1, 914.4, 609.6, 228.6 }, new[] { ServiceFabricArea.CoverOffset(Doc, area), ServiceFabricSheet.BentFabricLongitudinalCutLength(Doc, bent),
                ServiceFabricSheetType.OverallWidth(Doc, type), ServiceFabricSheetType.MajorSpacing(Doc, type) }.Select(mm => Math.Round(mm, 9)));
        }

        [Fact]
        public void BentSheetGivesItsProfileBackAsItWasSet()
        {
            // Three lines in the XZ plane, in feet: along X, then up, then along X again.
            var set = Profile(0, 0, 2, 0, 2, 1, 3, 1);
            var sheet = ServiceFabricSheet.Create(Doc, Floor, DefaultSheetType(), set);
            SameCurves(set, ServiceFabricSheet.GetBendProfile(Doc, sheet));
            // A different profile whose first line rises vertically, to show the set replaces the
            // whole profile.
            var reset = Profile(0, 0, 0, 2, 1, 2);
            ServiceFabricSheet.SetBendProfile(Doc, sheet, reset);
            SameCurves(reset, ServiceFabricSheet.GetBendProfile(Doc, sheet));
            SameCurves(reset, ServiceFabricSheet.GetBendProfileWithFillets(Doc, sheet));
            // A null profile is refused, and the message names the parameter.
            Assert.Contains("curveLoopWrapper", Assert.Throws<ArgumentException>(() => ServiceFabricSheet.SetBendProfile(Doc, sheet, null)).Message);
        }

        [Fact]
        public void WireIndexOutOfRangeFailsNamingTheIndex()
        {
            // The custom type has two major and three minor wire items.
            var custom = CustomType().Type;
            // Index 1 is the last valid major index.
            Assert.NotNull(ServiceFabricSheetType.GetWireItem(Doc, custom, 1, "Major"));
            // Each case is one past the end or below zero, and each is refused with ParamName set
            // to the index parameter.
            foreach (var (index, direction) in new[] { (2, "Major"), (3, "Minor"), (-1, "Minor") })
                Assert.Equal("wireIndex", Assert.Throws<ArgumentException>(() => ServiceFabricSheetType.GetWireItem(Doc, custom, index, direction)).ParamName);
            // In range, but a standard type has no wire items: Revit refuses.
            Assert.Throws<InvalidOperationException>(() => ServiceFabricSheetType.GetWireItem(Doc, DefaultSheetType(), 0, 0));
        }
    }
}
