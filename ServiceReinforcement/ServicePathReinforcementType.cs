using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using CaribouReinforcement.Extensions;

namespace ServiceReinforcement
{
    /// <summary>Path reinforcement types.</summary>
    public static class ServicePathReinforcementType
    {
        /// <summary>A new path reinforcement type of a default name; its id, as Revit gives it.</summary>
        public static ElementId CreateDefaultPathReinforcementType(Document doc) =>
            doc.InTransaction(() => PathReinforcementType.CreateDefaultPathReinforcementType(doc));
    }
}
