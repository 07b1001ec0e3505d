// Stand-in for the host API's reinforcement numbering (Autodesk.Revit.DB.NumberingSchema,
// NumberingSchemaTypes, IntegerRange): the numbers are those of the model's elements of the schema's
// category (rebar OST_Rebar, fabric sheets OST_FabricReinforcement, couplers OST_Coupler), each with a
// "Partition" (the sequence's name; none is the unassigned partition "") and a "Rebar Number". The
// schema's changes rewrite these parameters (an open transaction is needed). The minimum number of digits
// is the "Minimum Number Of Digits" parameter of the project information element (1 when none).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class IntegerRange
    {
        public IntegerRange(int low, int high)
        {
            Low = low;
            High = high;
        }

        public int Low { get; }
        public int High { get; }
        public override string ToString() => Low + "-" + High;
    }

    public static partial class NumberingSchemaTypes
    {
        public static partial class StructuralNumberingSchemas
        {
            public static string Rebar => "Rebar";
            public static string ReinforcementFabric => "ReinforcementFabric";
            public static string RebarCoupler => "RebarCoupler";
        }
    }

    public partial class NumberingSchema
    {
        private const string PartitionName = "Partition", NumberName = "Rebar Number", DigitsName = "Minimum Number Of Digits";

        private static readonly Dictionary<string, BuiltInCategory> s_categories = new Dictionary<string, BuiltInCategory>
        {
            { NumberingSchemaTypes.StructuralNumberingSchemas.Rebar, BuiltInCategory.OST_Rebar },
            { NumberingSchemaTypes.StructuralNumberingSchemas.ReinforcementFabric, BuiltInCategory.OST_FabricReinforcement },
            { NumberingSchemaTypes.StructuralNumberingSchemas.RebarCoupler, BuiltInCategory.OST_Coupler },
        };

        private readonly Document m_document;
        private readonly BuiltInCategory m_category;

        private NumberingSchema(Document document, BuiltInCategory category)
        {
            m_document = document;
            m_category = category;
        }

        /// <summary>The largest number a sequence may be shifted to start at.</summary>
        public static int MaximumStartingNumber => 999999;

        public static NumberingSchema GetNumberingSchema(Document document, string schemaType)
        {
            if (document == null || schemaType == null || !s_categories.TryGetValue(schemaType, out BuiltInCategory category))
                throw new Exceptions.ArgumentException("Not a numbering schema: " + schemaType);
            return new NumberingSchema(document, category);
        }

        /// <summary>A partition name may hold no character the model keeps as a separator or line end.</summary>
        public static bool IsValidPartitionName(string name, out string message)
        {
            char bad = (name ?? "").FirstOrDefault(c => c == '|' || c == ';' || c == '=' || char.IsControl(c));
            message = bad == '\0' ? null : "The partition name may not contain '" + (char.IsControl(bad) ? "\\u" + ((int)bad).ToString("x4") : bad.ToString()) + "'.";
            return message == null;
        }

        public static int GetMinimumNumberOfDigits(Document document)
        {
            Element info = ProjectInformation(document);
            return info != null && int.TryParse(info.GetValue(DigitsName), out int digits) ? digits : 1;
        }

        public static void SetMinimumNumberOfDigits(Document document, int value)
        {
            if (value < 1) throw new Exceptions.ArgumentException("The minimum number of digits is at least 1.");
            document.EnsureModifiable();
            Element info = ProjectInformation(document) ?? document.AddElement(null, Category.FromText("OST_ProjectInformation"));
            if (info.Name.Length == 0) info.SetNameQuietly("Project Information");
            info.SetValue(DigitsName, value.ToString(CultureInfo.InvariantCulture));
        }

        private static Element ProjectInformation(Document document)
            => document.AllElements.FirstOrDefault(e => e.Category.BuiltInCategory == BuiltInCategory.OST_ProjectInformation);

        /// <summary>The numbered elements of this schema's category.</summary>
        private IEnumerable<Element> Numbered => m_document.AllElements.Where(e => e.Category.BuiltInCategory == m_category && Number(e) != null);

        private static int? Number(Element e) => int.TryParse(e.GetValue(NumberName), NumberStyles.Integer, CultureInfo.InvariantCulture, out int n) ? n : (int?)null;

        private static string Partition(Element e) => e.GetValue(PartitionName) ?? "";

        private List<Element> InPartition(string name) => Numbered.Where(e => Partition(e) == (name ?? "")).ToList();

        public IList<string> GetNumberingSequences() => Numbered.Select(Partition).Distinct().ToList();

        /// <summary>The numbers used in the partition, as ranges of consecutive numbers in ascending order.</summary>
        public IList<IntegerRange> GetNumbers(string partitionName)
        {
            List<IntegerRange> ranges = new List<IntegerRange>();
            foreach (int n in InPartition(partitionName).Select(e => Number(e).Value).Distinct().OrderBy(n => n))
            {
                if (ranges.Count > 0 && ranges[ranges.Count - 1].High == n - 1)
                    ranges[ranges.Count - 1] = new IntegerRange(ranges[ranges.Count - 1].Low, n);
                else
                    ranges.Add(new IntegerRange(n, n));
            }
            return ranges;
        }

        /// <summary>Shifts the partition's numbers so that the lowest becomes the given start.</summary>
        public void ShiftNumbers(string partitionName, int startingNumber)
        {
            if (startingNumber < 1 || startingNumber > MaximumStartingNumber)
                throw new Exceptions.ArgumentException("The starting number must be between 1 and " + MaximumStartingNumber + ".");
            List<Element> elements = Existing(partitionName);
            Renumber(elements, n => n + startingNumber - elements.Min(e => Number(e).Value));
        }

        /// <summary>Renumbers the partition without gaps, from its lowest number, keeping the order.</summary>
        public void RemoveGaps(string partitionName)
        {
            List<Element> elements = Existing(partitionName);
            List<int> used = elements.Select(e => Number(e).Value).Distinct().OrderBy(n => n).ToList();
            Renumber(elements, n => used[0] + used.IndexOf(n));
        }

        /// <summary>Gives the partition a new name that no sequence has.</summary>
        public void MoveSequence(string fromPartition, string toPartition)
        {
            List<Element> elements = Existing(fromPartition);
            if (InPartition(toPartition).Count > 0) throw new Exceptions.ArgumentException("The sequence " + toPartition + " exists already.");
            Rename(elements, toPartition);
        }

        /// <summary>Appends the partition's numbers after the highest number of an existing partition, under its name.</summary>
        public void AppendSequence(string fromPartition, string toPartition)
        {
            List<Element> target = Existing(toPartition);
            List<Element> source = Existing(fromPartition);
            AppendAfter(source, target.Max(e => Number(e).Value));
            Rename(source, toPartition);
        }

        /// <summary>Makes one new sequence of the partitions, in the given order, each appended after the ones before.</summary>
        public void MergeSequences(IList<string> fromPartitions, string toPartition)
        {
            if (fromPartitions == null || fromPartitions.Count == 0) throw new Exceptions.ArgumentException("No sequences to merge.");
            if (InPartition(toPartition).Count > 0) throw new Exceptions.ArgumentException("The sequence " + toPartition + " exists already.");
            List<List<Element>> sources = fromPartitions.Select(Existing).ToList();
            int highest = sources[0].Max(e => Number(e).Value);
            foreach (List<Element> source in sources.Skip(1))
            {
                AppendAfter(source, highest);
                highest = source.Max(e => Number(e).Value);
            }
            foreach (List<Element> source in sources) Rename(source, toPartition);
        }

        private List<Element> Existing(string partitionName)
        {
            List<Element> elements = InPartition(partitionName);
            if (elements.Count == 0) throw new Exceptions.ArgumentException("No numbering sequence " + partitionName + ".");
            return elements;
        }

        private static void AppendAfter(List<Element> elements, int highest)
        {
            int low = elements.Min(e => Number(e).Value);
            Renumber(elements, n => n - low + highest + 1);
        }

        private static void Renumber(List<Element> elements, System.Func<int, int> map)
        {
            Dictionary<Element, int> numbers = elements.ToDictionary(e => e, e => map(Number(e).Value));
            foreach (KeyValuePair<Element, int> pair in numbers) pair.Key.SetValue(NumberName, pair.Value.ToString(CultureInfo.InvariantCulture));
        }

        private static void Rename(List<Element> elements, string partitionName)
        {
            foreach (Element e in elements) e.SetValue(PartitionName, partitionName ?? "");
        }
    }

    public partial class Document
    {
        /// <summary>Models of the stand-in are projects; a family document is one opened from a family file (OpenDocumentFile).</summary>
        public bool IsFamilyDocument { get; internal set; }
    }
}
