// Stand-in for Revit's RevitAPI.dll: the fabric types and wire items, in feet. A fabric sheet
// type keeps how the wires of each direction lie across the sheet: its layout setters work out
// the number of wires, their spacing and the end overhang from what they are given; a custom
// type keeps its wire items instead.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.Structure
{
    public class FabricAreaType : ElementType
    {
        public static ElementId CreateDefaultFabricAreaType(Document aDoc) =>
            aDoc.Add(new FabricAreaType { Name = "Fabric Area" }).Id;
    }

    public class FabricWireType : ElementType
    {
        public double WireDiameter { get; set; }

        /// <summary>A wire type 8 mm across.</summary>
        public static ElementId CreateDefaultFabricWireType(Document ADoc) =>
            ADoc.Add(new FabricWireType { Name = "Fabric Wire", WireDiameter = 8 / 304.8 }).Id;
    }

    /// <summary>One wire of a custom fabric sheet type.</summary>
    public class FabricWireItem
    {
        FabricWireItem()
        {
        }

        /// <summary>The distance to the next wire (for the last one, to the sheet's edge).</summary>
        public double Distance { get; private set; }

        public double WireLength { get; private set; }

        public ElementId WireType { get; private set; }

        public double OffsetAlongWire { get; private set; }

        public static FabricWireItem Create(double distance, double wireLength, ElementId wireType, double wireOffset) =>
            new FabricWireItem { Distance = distance, WireLength = wireLength, WireType = wireType, OffsetAlongWire = wireOffset };
    }

    public class FabricSheetType : ElementType
    {
        /// <summary>How the wires of one direction lie across the sheet: the overhang before the
        /// first, the spacing between them and the overhang after the last; or, for a custom type,
        /// the wire items, the last item's distance reaching the edge.</summary>
        class Wires
        {
            public double Start, Spacing, End;
            public int Number;
            public List<FabricWireItem> Items;

            public double Extent => Items == null ? Start + (Number - 1) * Spacing + End : Start + Items.Sum(i => i.Distance);
        }

        // The major wires run along the sheet's length and lie across its width; the minor wires
        // the other way.
        readonly Wires major = new Wires();
        readonly Wires minor = new Wires();

        /// <summary>A type 4 ft long and 2 ft wide, its wires at most 6 in apart and 3 in from its
        /// edges, of the document's first wire type (a default one is made if it has none).</summary>
        public static ElementId CreateDefaultFabricSheetType(Document ADoc)
        {
            var wireTypeId = new FilteredElementCollector(ADoc).OfClass(typeof(FabricWireType)).FirstOrDefault()?.Id
                ?? FabricWireType.CreateDefaultFabricWireType(ADoc);
            var type = ADoc.Add(new FabricSheetType { Name = "Fabric Sheet", MajorDirectionWireType = wireTypeId, MinorDirectionWireType = wireTypeId });
            type.SetMajorLayoutAsMaximumSpacing(2, 0.25, 0.25, 0.5);
            type.SetMinorLayoutAsMaximumSpacing(4, 0.25, 0.25, 0.5);
            return type.Id;
        }

        public ElementId MajorDirectionWireType { get; private set; }
        public ElementId MinorDirectionWireType { get; private set; }

        public double OverallLength => minor.Extent;
        public double OverallWidth => major.Extent;
        public int MajorNumberOfWires => major.Number;
        public int MinorNumberOfWires => minor.Number;
        public double MajorSpacing => major.Spacing;
        public double MinorSpacing => minor.Spacing;
        public double MajorStartOverhang => minor.Start;
        public double MajorEndOverhang => minor.End;
        public double MinorStartOverhang => major.Start;
        public double MinorEndOverhang => major.End;
        public double MajorLapSpliceLength { get; set; }
        public double MinorLapSpliceLength { get; set; }

        /// <summary>The major wires' cross-section per width (ft²/ft): a wire's over their spacing, or for a
        /// custom type the items' wires' summed over the extent they lie across.</summary>
        public double MajorReinforcementArea => AreaPerWidth(major, MajorDirectionWireType);
        public double MinorReinforcementArea => AreaPerWidth(minor, MinorDirectionWireType);

        public bool IsCustom() => major.Items != null;

        public void SetMajorLayoutAsActualSpacing(double overallWidth, double minorStartOverhang, double spacing) =>
            Lay(major, overallWidth, minorStartOverhang, null, null, spacing);

        public void SetMajorLayoutAsFixedNumber(double overallWidth, double minorStartOverhang, double minorEndOverhang, int numberOfWires) =>
            Lay(major, overallWidth, minorStartOverhang, minorEndOverhang, numberOfWires, null);

        public void SetMajorLayoutAsMaximumSpacing(double overallWidth, double minorStartOverhang, double minorEndOverhang, double spacing) =>
            Lay(major, overallWidth, minorStartOverhang, minorEndOverhang, null, spacing);

        public void SetMajorLayoutAsNumberWithSpacing(double overallWidth, double minorStartOverhang, int numberOfWires, double spacing) =>
            Lay(major, overallWidth, minorStartOverhang, null, numberOfWires, spacing);

        public void SetMinorLayoutAsActualSpacing(double overallLength, double majorStartOverhang, double spacing) =>
            Lay(minor, overallLength, majorStartOverhang, null, null, spacing);

        public void SetMinorLayoutAsFixedNumber(double overallLength, double majorStartOverhang, double majorEndOverhang, int numberOfWires) =>
            Lay(minor, overallLength, majorStartOverhang, majorEndOverhang, numberOfWires, null);

        public void SetMinorLayoutAsMaximumSpacing(double overallLength, double majorStartOverhang, double majorEndOverhang, double spacing) =>
            Lay(minor, overallLength, majorStartOverhang, majorEndOverhang, null, spacing);

        public void SetMinorLayoutAsNumberWithSpacing(double overallLength, double majorStartOverhang, int numberOfWires, double spacing) =>
            Lay(minor, overallLength, majorStartOverhang, null, numberOfWires, spacing);

        public void SetLayoutAsCustomPattern(double minorStartOverhang, double majorStartOverhang,
            IList<FabricWireItem> minorFabricWireItems, IList<FabricWireItem> majorFabricWireItems)
        {
            if (minorFabricWireItems == null || minorFabricWireItems.Count == 0 || majorFabricWireItems == null || majorFabricWireItems.Count == 0)
                throw new ArgumentNullException(majorFabricWireItems == null ? nameof(majorFabricWireItems) : nameof(minorFabricWireItems));
            foreach (var (wires, start, items) in new[] { (major, minorStartOverhang, majorFabricWireItems), (minor, majorStartOverhang, minorFabricWireItems) })
            {
                wires.Items = items.ToList();
                wires.Number = items.Count;
                wires.Start = start;
                wires.Spacing = 0;
                wires.End = items.Last().Distance;
            }
        }

        public FabricWireItem GetWireItem(int wireIndex, WireDistributionDirection direction)
        {
            if (!Enum.IsDefined(direction))
                throw new ArgumentOutOfRangeException(nameof(direction));
            if (!IsCustom())
                throw new InvalidOperationException("Fabric Sheet is not Custom");
            var items = (direction == WireDistributionDirection.Major ? major : minor).Items;
            if (wireIndex < 0 || wireIndex >= items.Count)
                throw new ArgumentException("The item index is either less than 0 or greater than or equal to number of items in this FabricSheetType.", nameof(wireIndex));
            return items[wireIndex];
        }

        /// <summary>The wires of one direction: how far across the sheet each lies, where along the
        /// sheet it starts, and its length (a standard wire runs the whole sheet).</summary>
        internal IEnumerable<(double Across, double Along, double Length)> GetWires(WireDistributionDirection direction)
        {
            var (wires, other) = direction == WireDistributionDirection.Major ? (major, minor) : (minor, major);
            var across = wires.Start;
            for (var i = 0; i < wires.Number; i++)
            {
                var item = wires.Items?[i];
                yield return (across, item?.OffsetAlongWire ?? 0, item?.WireLength ?? other.Extent);
                across += item?.Distance ?? wires.Spacing;
            }
        }

        /// <summary>Lays the wires of one direction across the given extent: with no end overhang,
        /// they go at the spacing as far as they fit (actual spacing) or as many as given (number
        /// with spacing), the rest is the end overhang; with both overhangs, as many as given (fixed
        /// number) or as few as keep within the spacing (maximum spacing), evenly between them.</summary>
        static void Lay(Wires wires, double overall, double start, double? end, int? number, double? spacing)
        {
            if (!(overall > 0) || start < 0 || end < 0 || spacing <= 0)
                throw new ArgumentOutOfRangeException(nameof(overall), "Lengths and spacings must be positive, and overhangs not negative.");
            if (number < 2)
                throw new ArgumentOutOfRangeException(nameof(number), "A fixed number or number with spacing layout needs at least 2 wires.");
            var span = overall - start - (end ?? 0);
            var count = number ?? (end == null
                ? (int)Math.Floor(span / spacing.Value + 1e-9) + 1
                : (int)Math.Ceiling(span / spacing.Value - 1e-9) + 1);
            var actualSpacing = end == null ? spacing.Value : count > 1 ? span / (count - 1) : 0;
            var actualEnd = end ?? span - (count - 1) * actualSpacing;
            if (span < 0 || actualEnd < -1e-9)
                throw new ArgumentException("The arguments are not consistent, please specify proper input values.");
            wires.Items = null;
            wires.Number = count;
            wires.Start = start;
            wires.Spacing = actualSpacing;
            wires.End = Math.Max(actualEnd, 0);
        }

        double AreaPerWidth(Wires wires, ElementId wireTypeId)
        {
            double Section(ElementId id) => Math.PI * Math.Pow((Document?.GetElement(id) as FabricWireType)?.WireDiameter ?? 0, 2) / 4;
            if (wires.Items != null)
                return wires.Items.Sum(i => Section(i.WireType)) / wires.Extent;
            return wires.Spacing <= 0 ? 0 : Section(wireTypeId) / wires.Spacing;
        }
    }
}
