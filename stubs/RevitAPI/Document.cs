// Stand-in for Revit's RevitAPI.dll: the document, its transactions and the element collector.
// The document keeps its elements by id, ids counting up, and refuses to add or delete an
// element while no transaction is open, as Revit does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class Document
    {
        readonly SortedDictionary<long, Element> elements = new SortedDictionary<long, Element>();
        long lastId;

        internal Transaction OpenTransaction { get; set; }

        public bool IsModifiable => OpenTransaction != null;

        public Element GetElement(ElementId id) =>
            id != null && elements.TryGetValue(id.Value, out var element) ? element : null;

        /// <summary>The element of the id a Revit call is given, which must be of the class named.</summary>
        internal T Require<T>(ElementId id, string name) where T : Element =>
            GetElement(id) as T ?? throw new ArgumentException($"{name} should refer to a {typeof(T).Name} element.", name);

        /// <summary>Deletes the element and those that depend on it; returns every deleted id.</summary>
        public ICollection<ElementId> Delete(ElementId elementId)
        {
            RequireTransaction();
            var element = GetElement(elementId)
                ?? throw new ArgumentException("The element does not exist in the document.", nameof(elementId));
            var deleted = new List<ElementId>();
            Remove(element, deleted);
            return deleted;
        }

        void Remove(Element element, List<ElementId> deleted)
        {
            if (!elements.Remove(element.Id.Value))
                return;
            deleted.Add(element.Id);
            foreach (var dependent in element.Dependents().ToList())
                Remove(dependent, deleted);
        }

        internal T Add<T>(T element) where T : Element
        {
            RequireTransaction();
            element.Document = this;
            element.Id = new ElementId(++lastId);
            elements.Add(lastId, element);
            return element;
        }

        internal IEnumerable<Element> Elements => elements.Values;

        void RequireTransaction()
        {
            if (!IsModifiable)
                throw new InvalidOperationException("Modification of the document is forbidden: no transaction is open.");
        }
    }

    public enum TransactionStatus
    {
        Uninitialized,
        Started,
        RolledBack,
        Committed,
    }

    public class Transaction : IDisposable
    {
        readonly Document document;

        public Transaction(Document document, string name)
        {
            this.document = document;
            Name = name;
        }

        TransactionStatus status = TransactionStatus.Uninitialized;

        public string Name { get; }

        public TransactionStatus Start()
        {
            if (document.IsModifiable)
                throw new InvalidOperationException("A transaction is already open on the document.");
            document.OpenTransaction = this;
            return status = TransactionStatus.Started;
        }

        public TransactionStatus Commit()
        {
            if (status != TransactionStatus.Started)
                throw new InvalidOperationException("The transaction has not been started.");
            document.OpenTransaction = null;
            return status = TransactionStatus.Committed;
        }

        public void Dispose()
        {
            if (status == TransactionStatus.Started)
            {
                document.OpenTransaction = null;
                status = TransactionStatus.RolledBack;
            }
        }
    }

    public class FilteredElementCollector : IEnumerable<Element>
    {
        readonly Document document;
        Type type = typeof(Element);

        public FilteredElementCollector(Document document)
        {
            this.document = document;
        }

        public FilteredElementCollector OfClass(Type type)
        {
            this.type = type;
            return this;
        }

        public IList<Element> ToElements() => this.ToList();

        /// <summary>
        /// Revit throws when a collector with no filter applied is enumerated; this stub instead
        /// starts from typeof(Element) and yields every element of the document.
        /// </summary>
        public IEnumerator<Element> GetEnumerator() =>
            document.Elements.Where(e => type.IsInstanceOfType(e)).ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
