using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using RevitServices.Transactions;
using DS = Autodesk.DesignScript.Geometry;

namespace CaribouReinforcement.Extensions
{
    /// <summary>
    /// Turns what a node passes as object into what Revit takes. Anything else fails with an
    /// ArgumentException that names the input and what it got, which Dynamo shows as the node's
    /// warning.
    /// </summary>
    public static class Inputs
    {
        /// <summary>An element, its id or its number, looked up in the document.</summary>
        public static T GetElement<T>(this Document doc, object input, string name) where T : Element
        {
            var element = input as Element ?? doc.GetElement(doc.ToElementId(input, name));
            if (element == null)
                throw new ArgumentException($"{name}: no element has the id {input ?? "null"}.", name);
            return element as T
                ?? throw new ArgumentException($"{name}: expected a {typeof(T).Name}, got a {element.GetType().Name}.", name);
        }

        /// <summary>As GetElement, but null stays null (a missing hook).</summary>
        public static T GetOptionalElement<T>(this Document doc, object input, string name) where T : Element =>
            input == null ? null : doc.GetElement<T>(input, name);

        /// <summary>An input that is not an element (bend data, an item) as the class it must be.</summary>
        public static T Cast<T>(this object input, string name) where T : class =>
            input as T ?? throw Unexpected(name, $"a {typeof(T).Name}", input);

        /// <summary>The type given; when none is, the document's first of the class, or a default one made now.</summary>
        public static ElementId TypeIdOrDefault<T>(this Document doc, object input, string name, Func<Document, ElementId> createDefault) where T : ElementType =>
            input != null
                ? doc.GetElement<T>(input, name).Id
                : new FilteredElementCollector(doc).OfClass(typeof(T)).Select(t => t.Id).FirstOrDefault() ?? createDefault(doc);

        /// <summary>An element, an id or a whole number made an id; null is the invalid id.</summary>
        public static ElementId ToElementId(this Document doc, object input, string name) => input switch
        {
            null => ElementId.InvalidElementId,
            ElementId id => id,
            Element element => element.Id,
            int number => new ElementId(number),
            long number => new ElementId(number),
            _ => throw Unexpected(name, "an element, an element id or a whole number", input),
        };

        /// <summary>An enum value, its name, or its number.</summary>
        public static T ToEnum<T>(this object input, string name) where T : struct, Enum
        {
            switch (input)
            {
                case T value:
                    return value;
                case string text when Enum.TryParse(text, out T parsed) && Enum.IsDefined(parsed):
                    return parsed;
                case int or long when Enum.IsDefined(typeof(T), Convert.ChangeType(input, Enum.GetUnderlyingType(typeof(T)))):
                    return (T)Enum.ToObject(typeof(T), input);
                default:
                    throw Unexpected(name, $"a {typeof(T).Name} value, name or number", input);
            }
        }

        /// <summary>A Dynamo point (mm) or a Revit XYZ (feet), as a Revit point.</summary>
        public static XYZ ToPoint(this object input, string name) => input switch
        {
            DS.Point point => point.ToXyz(),
            XYZ xyz => xyz,
            _ => throw Unexpected(name, "a point", input),
        };

        /// <summary>A Dynamo vector or a Revit XYZ used as a direction: its coordinates stay.</summary>
        public static XYZ ToDirection(this object input, string name) => input switch
        {
            DS.Vector vector => vector.ToXyz(),
            XYZ xyz => xyz,
            _ => throw Unexpected(name, "a vector", input),
        };

        /// <summary>A Dynamo curve (mm) or a Revit curve (feet), as a Revit curve.</summary>
        public static Curve ToCurve(this object input, string name) => input switch
        {
            DS.Curve curve => curve.ToRevitCurve(),
            Curve curve => curve,
            _ => throw Unexpected(name, "a curve", input),
        };

        public static List<Curve> ToCurves(this IEnumerable<object> inputs, string name) =>
            (inputs ?? throw Unexpected(name, "a list of curves", null)).Select(c => c.ToCurve(name)).ToList();

        /// <summary>Runs a change of the model inside the transaction that nodes share.</summary>
        public static T InTransaction<T>(this Document doc, Func<T> change)
        {
            TransactionManager.Instance.EnsureInTransaction(doc);
            try
            {
                return change();
            }
            finally
            {
                TransactionManager.Instance.TransactionTaskDone();
            }
        }

        public static void InTransaction(this Document doc, Action change) =>
            doc.InTransaction(() => { change(); return true; });

        static ArgumentException Unexpected(string name, string expected, object got) =>
            new ArgumentException($"{name}: expected {expected}, got {got?.GetType().Name ?? "null"}.", name);
    }
}
