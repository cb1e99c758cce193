/*
 * Maps each named option to one Revit Structure enum member, with one static class per enum type,
 * so a caller picks a value by calling a parameterless method instead of writing the enum. Every
 * method is an expression body that returns a constant. None reads a document, opens a transaction
 * or keeps state, so they can be called in any order and any number of times. The other services
 * read such object-typed option inputs back into enums through ToEnum.
 */
using Autodesk.Revit.DB.Structure;

namespace ServiceReinforcement
{
    // The option nodes' values: each gives the Revit enum value that its node names.

    public static class ServiceFabricLocation
    {
        public static FabricLocation BottomOrInternal() => FabricLocation.BottomOrInternal;
        public static FabricLocation TopOrExternal() => FabricLocation.TopOrExternal;
    }

    /// <summary>
    /// Hook orientation values for the start and end hook inputs of rebar, bend data and container
    /// items; this class offers two, Left and Right.
    /// </summary>
    public static class ServiceRebarHookOrientation
    {
        public static RebarHookOrientation Left() => RebarHookOrientation.Left;
        public static RebarHookOrientation Right() => RebarHookOrientation.Right;
    }

    /// <summary>
    /// Fabric sheet layout pattern values. Unlike ServiceRebarLayoutRule below, this class offers
    /// ActualSpacing and QuantitativeSpacing and has no Single or MinimumClearSpacing.
    /// </summary>
    public static class ServiceFabricSheetLayoutPattern
    {
        public static FabricSheetLayoutPattern ActualSpacing() => FabricSheetLayoutPattern.ActualSpacing;
        public static FabricSheetLayoutPattern FixedNumber() => FabricSheetLayoutPattern.FixedNumber;
        public static FabricSheetLayoutPattern MaximumSpacing() => FabricSheetLayoutPattern.MaximumSpacing;
        public static FabricSheetLayoutPattern NumberWithSpacing() => FabricSheetLayoutPattern.NumberWithSpacing;
        public static FabricSheetLayoutPattern QuantitativeSpacing() => FabricSheetLayoutPattern.QuantitativeSpacing;
    }

    public static class ServiceFabricSheetAlignment
    {
        /// <summary>
        /// The method is NullAlignment, but the member it returns is FabricSheetAlignment.Null; the
        /// other three methods likewise add an Alignment suffix to the member name.
        /// </summary>
        public static FabricSheetAlignment NullAlignment() => FabricSheetAlignment.Null;
        public static FabricSheetAlignment StartingEdgeAlignment() => FabricSheetAlignment.StartingEdge;
        public static FabricSheetAlignment EndingEdgeAlignment() => FabricSheetAlignment.EndingEdge;
        public static FabricSheetAlignment BothEdgesAlignment() => FabricSheetAlignment.BothEdges;
    }

    public static class ServiceMultiplanarOption
    {
        /// <summary>
        /// Both method names repeat the enum name as a prefix, unlike most classes here;
        /// ServiceRebar.CenterlineCurves reads the chosen value through
        /// ToEnum&lt;MultiplanarOption&gt;.
        /// </summary>
        public static MultiplanarOption MultiplanarOption_IncludeAllMultiplanarCurves() => MultiplanarOption.IncludeAllMultiplanarCurves;
        public static MultiplanarOption MultiplanarOption_IncludeOnlyPlanarCurves() => MultiplanarOption.IncludeOnlyPlanarCurves;
    }

    public static class ServiceRebarDeformationType
    {
        public static RebarDeformationType Deformed() => RebarDeformationType.Deformed;
        public static RebarDeformationType Plain() => RebarDeformationType.Plain;
    }

    public static class ServiceRebarLayoutRule
    {
        /// <summary>
        /// FixedNumber, MaximumSpacing and NumberWithSpacing also appear in
        /// ServiceFabricSheetLayoutPattern, but these return RebarLayoutRule, a different enum
        /// type, so the two sets can't stand in for each other.
        /// </summary>
        public static RebarLayoutRule Single() => RebarLayoutRule.Single;
        public static RebarLayoutRule FixedNumber() => RebarLayoutRule.FixedNumber;
        public static RebarLayoutRule MaximumSpacing() => RebarLayoutRule.MaximumSpacing;
        public static RebarLayoutRule NumberWithSpacing() => RebarLayoutRule.NumberWithSpacing;
        public static RebarLayoutRule MinimumClearSpacing() => RebarLayoutRule.MinimumClearSpacing;
    }

    public static class ServiceDistributionType
    {
        /// <summary>
        /// ServiceRebar.SetDistributionType reads one of these two values through
        /// ToEnum&lt;DistributionType&gt;.
        /// </summary>
        public static DistributionType Uniform() => DistributionType.Uniform;
        public static DistributionType VaryingLength() => DistributionType.VaryingLength;
    }

    public static class ServiceRebarStyle
    {
        /// <summary>
        /// Rebar style values, read through ToEnum by ServiceRebar.CreateFromCurves,
        /// ServiceRebarBendData.Create and ServiceRebarContainer.AppendItemFromCurves.
        /// </summary>
        public static RebarStyle Standard() => RebarStyle.Standard;
        public static RebarStyle StirrupTie() => RebarStyle.StirrupTie;
    }

    public static class ServiceRebarPresentationMode
    {
        /// <summary>
        /// Modes for ServiceRebar.SetPresentationMode; the ClearPresentationMode methods take no
        /// mode at all.
        /// </summary>
        public static RebarPresentationMode RebarPresentationMode_All() => RebarPresentationMode.All;
        public static RebarPresentationMode RebarPresentationMode_FirstLast() => RebarPresentationMode.FirstLast;
        public static RebarPresentationMode RebarPresentationMode_Middle() => RebarPresentationMode.Middle;
        public static RebarPresentationMode RebarPresentationMode_Select() => RebarPresentationMode.Select;
    }

    public static class ServiceReinforcementBarOrientation
    {
        public static ReinforcementBarOrientation TopOrExterior() => ReinforcementBarOrientation.TopOrExterior;
        public static ReinforcementBarOrientation NearSide() => ReinforcementBarOrientation.NearSide;
        public static ReinforcementBarOrientation BottomOrInterior() => ReinforcementBarOrientation.BottomOrInterior;
        public static ReinforcementBarOrientation FarSide() => ReinforcementBarOrientation.FarSide;
    }

    public static class ServiceWireDistributionDirection
    {
        public static WireDistributionDirection Minor() => WireDistributionDirection.Minor;
        public static WireDistributionDirection Major() => WireDistributionDirection.Major;
    }
}
