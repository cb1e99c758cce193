/*
 * Holds a set of public boolean constants, all set to true, inside a static class. The
 * IsVisibleInDynamoLibrary(false) attribute keeps the class out of the Dynamo node library. The
 * class has no methods or state. Its only content is these compile-time values, which other code
 * reads by name.
 */
using Autodesk.DesignScript.Geometry;
using Autodesk.DesignScript.Runtime;
using BLSystemReinforcement.RevitWrappers;
using ServiceReinforcement;

namespace CaribouReinforcement.System
{
    [IsVisibleInDynamoLibrary(false)]
    public static class Visibility
    {


        #region NONE VISIBLE
        public const bool MultiplanarOption = true;
        public const bool PathReinforcement = true;
        public const bool PathReinforcementType = true;
        public const bool Rebar = true;
        public const bool RebarBarType = true;
        public const bool RebarContainer = true;
        public const bool RebarContainerItem = true;
        public const bool RebarCoverType = true;
        public const bool RebarDeformationType = true;
        public const bool RebarHookOrientation = true;
        public const bool RebarLayoutRule = true;
        public const bool DistributionType = true;
        public const bool RebarPresentationMode = true;
        public const bool AreaReinforcement = true;
        public const bool AreaReinforcementType = true;
        public const bool FabricArea = true;
        public const bool FabricAreaType = true;
        public const bool FabricReinSpanSymbol = true;
        public const bool FabricSheet = true;
        public const bool FabricSheetAlignment = true;
        public const bool FabricSheetLayoutPattern = true;
        public const bool FabricSheetType = true;
        public const bool FabricLocation = true;
        public const bool RebarInSystem = true;
        public const bool RebarShapeDrivenAccessor = true;
        public const bool WireDistributionOption = true;
        public const bool RebarStyle = true;
        public const bool RebarBendData = true;
        public const bool ReinforcementBarOrientation = true;
        #endregion

        /// <summary>
        /// This sits outside the region above but is declared the same way, as a true constant.
        /// </summary>
        public const bool CurveUtils = true;
    }

}
