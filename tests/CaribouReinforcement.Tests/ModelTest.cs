using System;
using System.Collections.Generic;
using System.Linq;
using RevitServices.Persistence;
using Xunit;
using DB = Autodesk.Revit.DB;
using Structure = Autodesk.Revit.DB.Structure;

// The nodes read the current document from DocumentManager, one for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CaribouReinforcement.Tests
{
    /// <summary>
    /// Each test gets a new document, made current as Dynamo for Revit makes it, holding what a
    /// model would: a floor 10 ft by 6 ft to host the bars, a 3D view and a bar type.
    /// </summary>
    public abstract class ModelTest
    {
        protected readonly DB.Document Doc = new DB.Document();
        protected readonly DB.Floor Floor;
        protected readonly DB.View3D View;
        protected readonly Structure.RebarBarType BarType;

        protected ModelTest()
        {
            DocumentManager.Instance.CurrentDBDocument = Doc;
            Floor = Model(() => DB.Floor.Create(Doc, new List<DB.CurveLoop> { Rectangle(10, 6) },
                DB.ElementId.InvalidElementId, DB.ElementId.InvalidElementId));
            View = Model(() => DB.View3D.CreateIsometric(Doc, DB.ElementId.InvalidElementId));
            BarType = Model(() => Structure.RebarBarType.Create(Doc));
        }

        /// <summary>Adds what a model already holds, in a transaction of its own.</summary>
        protected T Model<T>(Func<T> add)
        {
            using var transaction = new DB.Transaction(Doc, "Model");
            transaction.Start();
            var added = add();
            transaction.Commit();
            return added;
        }

        protected static DB.CurveLoop Rectangle(double width, double depth)
        {
            var corners = new[] { new DB.XYZ(0, 0, 0), new DB.XYZ(width, 0, 0), new DB.XYZ(width, depth, 0), new DB.XYZ(0, depth, 0) };
            return DB.CurveLoop.Create(Enumerable.Range(0, 4)
                .Select(i => (DB.Curve)DB.Line.CreateBound(corners[i], corners[(i + 1) % 4])).ToList());
        }
    }
}
