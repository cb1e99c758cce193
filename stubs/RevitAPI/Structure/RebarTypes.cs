// Stand-in for Revit's RevitAPI.dll: the hook and cover types, element types that keep what
// they are created with.
namespace Autodesk.Revit.DB.Structure
{
    public class RebarHookType : ElementType
    {
        /// <summary>The hook angle, in radians.</summary>
        public double HookAngle { get; set; }

        public double StraightLineMultiplier { get; set; }

        public static RebarHookType Create(Document doc, double angle, double multiplier) =>
            doc.Add(new RebarHookType { HookAngle = angle, StraightLineMultiplier = multiplier, Name = "Hook" });
    }

    public class RebarCoverType : ElementType
    {
        /// <summary>The cover distance, in feet.</summary>
        public double CoverDistance { get; set; }

        public static RebarCoverType Create(Document doc, string name, double coverDistance) =>
            doc.Add(new RebarCoverType { Name = name, CoverDistance = coverDistance });
    }
}
