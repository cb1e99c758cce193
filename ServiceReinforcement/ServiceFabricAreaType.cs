using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using CaribouReinforcement.Extensions;

namespace ServiceReinforcement
{
    public static class ServiceFabricAreaType
    {
        /// <summary>A new fabric area type of Revit's default; the type itself, not its id.</summary>
        public static FabricAreaType CreateDefaultFabricAreaType(Document doc) =>
            doc.InTransaction(() => (FabricAreaType)doc.GetElement(FabricAreaType.CreateDefaultFabricAreaType(doc)));
    }
}
