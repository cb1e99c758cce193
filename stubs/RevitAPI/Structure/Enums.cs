// Stand-in for Revit's RevitAPI.dll: the reinforcement enums that the option nodes and the
// services name, with Revit's members and values.
namespace Autodesk.Revit.DB.Structure
{
    /// <summary>
    /// Enums of bar styles, hook orientations, layout rules, presentation modes and fabric sheet
    /// placement, each member with a fixed integer value.
    /// </summary>
    public enum RebarStyle { Standard = 0, StirrupTie = 1 }

    public enum RebarHookOrientation { Right = -1, Left = 1 }

    public enum RebarLayoutRule { Single = 0, FixedNumber = 1, MaximumSpacing = 2, NumberWithSpacing = 3, MinimumClearSpacing = 4 }

    public enum DistributionType { Uniform = 0, VaryingLength = 1 }

    public enum RebarPresentationMode { All = 0, FirstLast = 1, Middle = 2, Select = 3 }

    public enum MultiplanarOption { IncludeOnlyPlanarCurves = 0, IncludeAllMultiplanarCurves = 1 }

    public enum RebarDeformationType { Deformed = 0, Plain = 1 }

    public enum ReinforcementBarOrientation { TopOrExterior = 0, BottomOrInterior = 1, NearSide = 2, FarSide = 3 }

    public enum FabricLocation { TopOrExternal = 0, BottomOrInternal = 1 }

    public enum FabricSheetAlignment { Null = 0, StartingEdge = 1, EndingEdge = 2, BothEdges = 3 }

    public enum FabricSheetLayoutPattern { ActualSpacing = 0, FixedNumber = 1, MaximumSpacing = 2, NumberWithSpacing = 3, QuantitativeSpacing = 4 }

    public enum WireDistributionDirection { Major = 0, Minor = 1 }
}
