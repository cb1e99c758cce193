using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using CaribouReinforcement.Extensions;
using DS = Autodesk.DesignScript.Geometry;

namespace ServiceReinforcement
{
    public static class ServiceFabricReinSpanSymbol
    {
        /// <summary>A span symbol of the given family symbol for the sheet, in the view, its head at the point.</summary>
        public static FabricReinSpanSymbol Create(Document doc, object view, object fabricSheet, DS.Point dsPoint, object symbol)
        {
            var viewId = doc.GetElement<View>(view, nameof(view)).Id;
            var sheetId = doc.GetElement<FabricSheet>(fabricSheet, nameof(fabricSheet)).Id;
            var point = ((object)dsPoint).ToPoint(nameof(dsPoint));
            var symbolId = doc.ToElementId(symbol, nameof(symbol));
            return doc.InTransaction(() => FabricReinSpanSymbol.Create(doc, viewId, new LinkElementId(sheetId), point, symbolId));
        }
    }
}
