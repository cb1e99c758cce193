// Stand-in for Revit's RevitAPI.dll: 3D and plan views, and the floor that hosts the bars.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class View : Element
    {
    }

    public class View3D : View
    {
        public static View3D CreateIsometric(Document document, ElementId viewFamilyTypeId) =>
            document.Add(new View3D { Name = "{3D}" });
    }

    public class ViewPlan : View
    {
        public static ViewPlan Create(Document document, ElementId viewFamilyTypeId, ElementId levelId) =>
            document.Add(new ViewPlan { Name = "Plan" });
    }

    public class Floor : Element
    {
        /// <summary>The boundary the floor was drawn with; reinforcement takes it as its own.</summary>
        internal IList<CurveLoop> Profile { get; private set; }

        /// <summary>The host of reinforcement, which in the stand-in is always a floor.</summary>
        internal static Floor Host(Element host, string name) =>
            host as Floor ?? throw new ArgumentException("The element can't host reinforcement.", name);

        public static Floor Create(Document document, IList<CurveLoop> profile, ElementId floorTypeId, ElementId levelId) =>
            document.Add(new Floor { Profile = profile.ToList(), Name = "Floor" });
    }
}
