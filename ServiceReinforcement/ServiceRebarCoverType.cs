/*
 * Creates rebar cover types inside a transaction and reads a type's cover distance. Both pass the
 * distance through unconverted, so 0.082 means 0.082 ft, about 25 mm.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using CaribouReinforcement.Extensions;

namespace ServiceReinforcement
{
    /// <summary>Cover types; their distance stays in feet, as their nodes say.</summary>
    public static class ServiceRebarCoverType
    {
        public static RebarCoverType Create(Document doc, string name, double coverDistance) =>
            doc.InTransaction(() => RebarCoverType.Create(doc, name, coverDistance));

        public static double GetCoverDistance(Document doc, object rebarCoverType) =>
            doc.GetElement<RebarCoverType>(rebarCoverType, nameof(rebarCoverType)).CoverDistance;
    }
}
