using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using CaribouReinforcement.Extensions;

namespace ServiceReinforcement
{
    public static class ServiceRebarHookType
    {
        /// <summary>A hook type of the angle given in degrees and the straight line multiplier.</summary>
        public static RebarHookType Create(Document doc, double angle, double multiplier) =>
            doc.InTransaction(() => RebarHookType.Create(doc, angle.ToRadians(), multiplier));
    }
}
