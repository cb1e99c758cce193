// Stand-in for Revit's RevitAPI.dll: the bar, hook and cover types, element types that keep
// what they are given.

namespace Autodesk.Revit.DB.Structure
{
    public class RebarBarType : ElementType
    {
        /// <summary>The nominal bar diameter, in feet; a new type starts at 10 mm.</summary>
        public double BarNominalDiameter { get; set; } = 10 / 304.8;

        /// <summary>The bend diameter of standard bars, in feet; a new type starts at 4 diameters.</summary>
        public double StandardBendDiameter { get; set; } = 40 / 304.8;

        public static RebarBarType Create(Document doc) => doc.Add(new RebarBarType { Name = "Bar" });
    }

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
