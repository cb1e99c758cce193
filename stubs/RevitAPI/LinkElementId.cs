// Stand-in for Revit's RevitAPI.dll: the id of an element in this document (Revit also lets it
// name an element of a linked document, which the stand-in has no use for).
namespace Autodesk.Revit.DB
{
    public class LinkElementId
    {
        public LinkElementId(ElementId hostElementId)
        {
            HostElementId = hostElementId;
        }

        public ElementId HostElementId { get; }
    }
}
