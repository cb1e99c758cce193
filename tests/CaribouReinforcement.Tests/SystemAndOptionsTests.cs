/*
 * Tests for the document node, the option nodes that map each choice to a Revit enum value, the
 * hook-type and cover-type wrappers, and the checks that reject wrong inputs. The option table
 * pairs each node's output dictionary with the exact port name it publishes and the Revit value
 * expected there. The failure tests check that each exception message names the bad input.
 */
using System;
using System.Collections.Generic;
using CaribouReinforcement.Extensions;
using CaribouReinforcement.System;
using Xunit;
using DB = Autodesk.Revit.DB;
using Structure = Autodesk.Revit.DB.Structure;

namespace CaribouReinforcement.Tests
{
    public class SystemAndOptionsTests : ModelTest
    {
        [Fact]
        public void DocumentNodeGivesTheCurrentDocumentWhateverIsConnected()
        {
            // The node returns the test's current Doc for any connected input, here a Floor.
            Assert.Same(Doc, Initializer.DBDocument(Floor)["Document"]);
        }

        [Fact]
        public void EachOptionNodeGivesTheRevitValueItNames()
        {
            // Each entry holds a node's outputs, the exact port key that node uses and the Revit
            // value it must give. The keys differ from node to node, so each one is checked
            // exactly as written.
            var picks = new List<(IDictionary<string, object> Outputs, string Port, object Expected)>
            {
                (Options.FabricLocation.BottomOrInternal(), "FabricLocation", Structure.FabricLocation.BottomOrInternal),
                (Options.FabricLocation.TopOrExternal(), "FabricLocation", Structure.FabricLocation.TopOrExternal),
                (Options.RebarHookOrientation.Left(), "RebarHookOrientation", Structure.RebarHookOrientation.Left),
                (Options.RebarHookOrientation.Right(), "RebarHookOrientation", Structure.RebarHookOrientation.Right),
                (Options.FabricSheetLayoutPattern.ActualSpacing(), "LayoutPattern", Structure.FabricSheetLayoutPattern.ActualSpacing),
                (Options.FabricSheetLayoutPattern.FixedNumber(), "LayoutPattern", Structure.FabricSheetLayoutPattern.FixedNumber),
                (Options.FabricSheetLayoutPattern.MaximumSpacing(), "LayoutPattern", Structure.FabricSheetLayoutPattern.MaximumSpacing),
                (Options.FabricSheetLayoutPattern.NumberWithSpacing(), "LayoutPattern", Structure.FabricSheetLayoutPattern.NumberWithSpacing),
                (Options.FabricSheetLayoutPattern.QuantitativeSpacing(), "LayoutPattern", Structure.FabricSheetLayoutPattern.QuantitativeSpacing),
                (Options.FabricSheetAlignment.NullAlignment(), "Alignment", Structure.FabricSheetAlignment.Null),
                (Options.FabricSheetAlignment.StartingEdgeAlignment(), "Alignment", Structure.FabricSheetAlignment.StartingEdge),
                (Options.FabricSheetAlignment.EndingEdgeAlignment(), "Alignment", Structure.FabricSheetAlignment.EndingEdge),
                (Options.FabricSheetAlignment.BothEdgesAlignment(), "Alignment", Structure.FabricSheetAlignment.BothEdges),
                (Options.MultiplanarOption.IncludeAllMultiplanarCurves(), "MultiplanarOption.IncludeAllMultiplanarCurves", Structure.MultiplanarOption.IncludeAllMultiplanarCurves),
                (Options.MultiplanarOption.IncludeOnlyPlanarCurves(), "MultiplanarOption.IncludeOnlyPlanarCurves", Structure.MultiplanarOption.IncludeOnlyPlanarCurves),
                (Options.RebarDeformationType.Deformed(), "Deformed", Structure.RebarDeformationType.Deformed),
                (Options.RebarDeformationType.Plain(), "Plain", Structure.RebarDeformationType.Plain),
                (Options.RebarLayoutRule.Single(), "RebarLayoutRule", Structure.RebarLayoutRule.Single),
                (Options.RebarLayoutRule.FixedNumber(), "RebarLayoutRule", Structure.RebarLayoutRule.FixedNumber),
                (Options.RebarLayoutRule.MaximumSpacing(), "RebarLayoutRule", Structure.RebarLayoutRule.MaximumSpacing),
                (Options.RebarLayoutRule.NumberWithSpacing(), "RebarLayoutRule", Structure.RebarLayoutRule.NumberWithSpacing),
                (Options.RebarLayoutRule.MinimumClearSpacing(), "RebarLayoutRule", Structure.RebarLayoutRule.MinimumClearSpacing),
                (Options.DistributionType.Uniform(), "DistributionType", Structure.DistributionType.Uniform),
                (Options.DistributionType.VaryingLength(), "DistributionType", Structure.DistributionType.VaryingLength),
                (Options.RebarStyle.Standard(), "RebarStyle", Structure.RebarStyle.Standard),
                (Options.RebarStyle.StirrupTie(), "RebarStyle", Structure.RebarStyle.StirrupTie),
                (Options.RebarPresentationMode.RebarPresentationMode_All(), "RebarPresentationMode", Structure.RebarPresentationMode.All),
                (Options.RebarPresentationMode.RebarPresentationMode_FirstLast(), "RebarPresentationMode", Structure.RebarPresentationMode.FirstLast),
                (Options.RebarPresentationMode.RebarPresentationMode_Middle(), "RebarPresentationMode", Structure.RebarPresentationMode.Middle),
                (Options.RebarPresentationMode.RebarPresentationMode_Select(), "RebarPresentationModet", Structure.RebarPresentationMode.Select),
                (Options.ReinforcementBarOrientation.TopOrExterior(), "ReinforcementBarOrientation", Structure.ReinforcementBarOrientation.TopOrExterior),
                (Options.ReinforcementBarOrientation.NearSide(), "ReinforcementBarOrientation", Structure.ReinforcementBarOrientation.NearSide),
                (Options.ReinforcementBarOrientation.BottomOrInterior(), "ReinforcementBarOrientation", Structure.ReinforcementBarOrientation.BottomOrInterior),
                (Options.ReinforcementBarOrientation.FarSide(), "ReinforcementBarOrientation", Structure.ReinforcementBarOrientation.FarSide),
                (Options.WireDistributionOption.Minor(), "WireDistributionOption", Structure.WireDistributionDirection.Minor),
                (Options.WireDistributionOption.Major(), "WireDistributionOption", Structure.WireDistributionDirection.Major),
            };
            // A missing port key makes the indexer throw, so a renamed port fails the test as
            // well.
            foreach (var (outputs, port, expected) in picks)
                Assert.Equal(expected, outputs[port]);
        }

        [Fact]
        public void HookTypeTakesDegreesAndCoverTypeKeepsFeet()
        {
            // The angle is given in degrees: 90 is stored as π/2 radians.
            var hook = Assert.IsType<Structure.RebarHookType>(RebarHookType.Methods.Create(90, 12)["RebarHookType"]);
            Assert.Equal(Math.PI / 2, hook.HookAngle, 9);
            Assert.Equal(12, hook.StraightLineMultiplier);

            // The cover distance is taken as 0.082 feet, and no unit conversion is done.
            var cover = RebarCoverType.Create("Cover 25", 0.082)["RebarCoverType"];
            Assert.Equal("Cover 25", Assert.IsType<Structure.RebarCoverType>(cover).Name);
            Assert.Equal(0.082, RebarCoverType.GetCoverDistance(cover)["double ft"]);
            // The cover distance can be read from either the element or its id.
            Assert.Equal(0.082, RebarCoverType.GetCoverDistance(((DB.Element)cover).Id)["double ft"]);
            Assert.Same(hook, Doc.GetElement(hook.Id));
            // No transaction stays open after the wrappers have created elements.
            Assert.False(Doc.IsModifiable);
        }

        [Fact]
        public void InputsThatAreNotWhatRevitTakesFailNamingTheInput()
        {
            // A Floor passed where a RebarCoverType is expected gives a message that names both
            // types.
            var wrongKind = Assert.Throws<ArgumentException>(() => RebarCoverType.GetCoverDistance(Floor));
            Assert.Contains("RebarCoverType", wrongKind.Message);
            Assert.Contains("Floor", wrongKind.Message);

            // An integer id that matches no element gives a message that includes the id.
            var noElement = Assert.Throws<ArgumentException>(() => RebarCoverType.GetCoverDistance(999));
            Assert.Contains("999", noElement.Message);

            Assert.Equal(Structure.RebarHookOrientation.Left, "Left".ToEnum<Structure.RebarHookOrientation>("orient"));
            // ToEnum takes either an enum name or an integer; here 1 maps to Minor.
            Assert.Equal(Structure.WireDistributionDirection.Minor, 1.ToEnum<Structure.WireDistributionDirection>("direction"));
            // A name that is not in the enum throws, and the message includes the parameter name.
            var noValue = Assert.Throws<ArgumentException>(() => "Sideways".ToEnum<Structure.RebarHookOrientation>("orient"));
            Assert.Contains("orient", noValue.Message);
        }
    }
}
