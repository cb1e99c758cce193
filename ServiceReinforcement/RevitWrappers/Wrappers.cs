using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace BLSystemReinforcement.RevitWrappers
{
    /// <summary>The Revit curves of one bar, in order.</summary>
    public class CurveCollection : List<Curve>
    {
    }

    /// <summary>Several bars' curves, one curve collection a bar.</summary>
    public class CurveCollectionCollection : List<CurveCollection>
    {
    }

    /// <summary>Holds a Revit curve loop, so that Dynamo can pass it between nodes.</summary>
    public class CurveLoopWrapper
    {
        public CurveLoop CurveLoop { get; set; } = new CurveLoop();
    }

    public class CurveLoopWrapperCollection : List<CurveLoopWrapper>
    {
    }

    /// <summary>Normals, one a bar or loop, as Revit directions.</summary>
    public class NormalCollection : List<XYZ>
    {
    }
}
