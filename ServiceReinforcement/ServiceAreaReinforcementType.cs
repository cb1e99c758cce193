using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using CaribouReinforcement.Extensions;

namespace ServiceReinforcement
{
    public static class ServiceAreaReinforcementType
    {
        /// <summary>A new area reinforcement type of a default name; its id, as Revit gives it.</summary>
        public static ElementId CreateDefaultAreaReinforcementType(Document doc) =>
            doc.InTransaction(() => AreaReinforcementType.CreateDefaultAreaReinforcementType(doc));
    }
}
