// Stand-in for Revit's RevitAPI.dll: elements, element types and element ids.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class ElementId : IEquatable<ElementId>
    {
        public ElementId(long id)
        {
            Value = id;
        }

        public static ElementId InvalidElementId { get; } = new ElementId(-1);

        public long Value { get; }

        public bool Equals(ElementId other) => other is not null && other.Value == Value;
        public override bool Equals(object obj) => Equals(obj as ElementId);
        public override int GetHashCode() => Value.GetHashCode();
        public override string ToString() => Value.ToString();

        public static bool operator ==(ElementId a, ElementId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(ElementId a, ElementId b) => !(a == b);
    }

    public class Element
    {
        public ElementId Id { get; internal set; }

        public Document Document { get; internal set; }

        public virtual string Name { get; set; } = "";

        /// <summary>The group the element belongs to; the stand-in makes no groups.</summary>
        public ElementId GroupId => ElementId.InvalidElementId;

        /// <summary>The id of the element's type; the invalid id where it has none.</summary>
        public ElementId GetTypeId() => TypeId ?? ElementId.InvalidElementId;

        internal ElementId TypeId { get; set; }

        /// <summary>The elements that Revit deletes together with this one.</summary>
        internal virtual IEnumerable<Element> Dependents() => Enumerable.Empty<Element>();

        public override string ToString() => $"{GetType().Name} (Id = {Id})";
    }

    public class ElementType : Element
    {
    }
}
