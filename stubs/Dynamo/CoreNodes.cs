// Stand-in for the engine's core nodes (CoreNodeModels: Watch, image watch, drop-downs, selection nodes;
// CoreNodeModels.Input: number, string, boolean, file/folder, sliders), the units nodes (UnitsUI, DynamoUnits)
// and the built-in dictionary (DesignScript.Builtin.Dictionary). Input nodes give their own value on a run
// and take a new one through UpdateValue("Value", text).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Dynamo.Graph;
using Dynamo.Graph.Nodes;
using Newtonsoft.Json.Linq;

namespace CoreNodeModels
{
    /// <summary>Shows the value its input carries; CachedValue holds it as lists (ArrayList) and dictionaries.</summary>
    public class Watch : NodeModel
    {
        public new object CachedValue { get; set; }
        protected override void OnEvaluated(object value) { CachedValue = ToWatchValue(value); }
        private static object ToWatchValue(object value)
        {
            if (value is IDictionary dict) return DesignScript.Builtin.Dictionary.ByDictionary(dict);
            if (value is IList list && !(value is string)) return new ArrayList(list.Cast<object>().Select(ToWatchValue).ToArray());
            return value;
        }
    }

    /// <summary>Shows the image its input carries (CachedValue.Data is the bitmap).</summary>
    public class WatchImageCore : NodeModel { }

    public class DynamoDropDownItem
    {
        public DynamoDropDownItem(string name, object item) { Name = name; Item = item; }
        public string Name { get; }
        public object Item { get; }
        public override string ToString() => Name;
    }

    /// <summary>A choice among Items; gives the chosen item's value. "Items" and "SelectedIndex" are read from the graph file.</summary>
    public class DSDropDownBase : NodeModel
    {
        public List<DynamoDropDownItem> Items { get; } = new List<DynamoDropDownItem>();
        public int SelectedIndex { get; set; } = -1;
        public override bool IsInputNode => true;
        protected internal override void ReadJson(JObject json)
        {
            foreach (JToken item in json["Items"] as JArray ?? new JArray()) Items.Add(new DynamoDropDownItem((string)item, (string)item));
            SelectedIndex = (int?)json["SelectedIndex"] ?? -1;
        }
        protected internal override JToken InputValueJson => SelectedIndex;
        public override bool UpdateValue(string name, string value)
        {
            if (name != "Value" || value == null) return false;
            // the player sends the choice as "index:name"
            int index;
            if (!int.TryParse(value.Split(':')[0], out index) || index < 0 || index >= Items.Count) return false;
            SelectedIndex = index;
            return true;
        }
        protected internal override object Evaluate(IList<object> inputs)
        {
            if (SelectedIndex < 0)
            {
                State = ElementState.Warning;
                NodeInfos.Add(new NodeInfo("Nothing is selected."));
                return null;
            }
            return Items[SelectedIndex].Item;
        }
    }

    /// <summary>A node that picks items (elements of the host model); gives the picked items.</summary>
    public abstract class SelectionBase<TSelection, TResult> : NodeModel
    {
        private readonly List<TSelection> selection = new List<TSelection>();
        public override bool IsInputNode => true;
        public IEnumerable<TSelection> Selection => selection;
        public string Text => selection.Count == 0 ? "Nothing selected." : string.Join(", ", selection.Select(GetIdentifier));
        /// <summary>Picks the items; the host integration chooses them (the stand-in picks what SelectItems returns).</summary>
        public void Select(object parameters)
        {
            selection.Clear();
            selection.AddRange(SelectItems(parameters));
        }
        protected virtual IEnumerable<TSelection> SelectItems(object parameters) => Enumerable.Empty<TSelection>();
        protected virtual string GetIdentifier(TSelection item) => Convert.ToString(item, CultureInfo.InvariantCulture);
        protected internal override object Evaluate(IList<object> inputs)
        {
            if (selection.Count == 0)
            {
                State = ElementState.Warning;
                NodeInfos.Add(new NodeInfo("Nothing is selected."));
                return null;
            }
            return new ArrayList(selection.Cast<object>().ToArray());
        }
        protected override void SerializeCore(XmlElement element, SaveContext context)
        {
            foreach (TSelection item in selection)
            {
                XmlElement instance = element.OwnerDocument.CreateElement("instance");
                instance.SetAttribute("id", GetIdentifier(item));
                element.AppendChild(instance);
            }
        }
    }
}

namespace CoreNodeModels.Input
{
    public abstract class BasicInteractive<T> : NodeModel
    {
        public override bool IsInputNode => true;
        public T Value { get; set; }
        protected internal override void ReadJson(JObject json)
        {
            JToken value = json["InputValue"];
            if (value != null && value.Type != JTokenType.Null) Value = value.ToObject<T>();
        }
        protected internal override JToken InputValueJson => Value == null ? null : JToken.FromObject(Value);
        public override bool UpdateValue(string name, string value)
        {
            if (name != "Value") return false;
            Value = (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            return true;
        }
        protected internal override object Evaluate(IList<object> inputs) => Value;
    }

    /// <summary>A number typed as text; gives the number.</summary>
    public class DoubleInput : BasicInteractive<string>
    {
        protected internal override object Evaluate(IList<object> inputs)
        {
            double number;
            if (double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) return number;
            State = ElementState.Warning;
            NodeInfos.Add(new NodeInfo("The value is not a number."));
            return null;
        }
        protected internal override void ReadJson(JObject json) { Value = Convert.ToString(((JValue)json["InputValue"])?.Value, CultureInfo.InvariantCulture); }
    }

    public class StringInput : BasicInteractive<string> { }

    public class BoolSelector : BasicInteractive<bool> { }

    /// <summary>A file or folder path.</summary>
    public abstract class FileSystemBrowser : BasicInteractive<string>
    {
        protected FileSystemBrowser() { Value = ""; }
        protected internal override void ReadJson(JObject json) { Value = (string)json["InputValue"] ?? ""; }
    }

    public class Filename : FileSystemBrowser { }
    public class Directory : FileSystemBrowser { }

    /// <summary>A number slider between Min and Max by Step ("MinimumValue", "MaximumValue", "StepValue" in the graph file).</summary>
    public abstract class SliderBase<T> : BasicInteractive<T> where T : IComparable<T>
    {
        public T Min { get; set; }
        public T Max { get; set; }
        public T Step { get; set; }
        protected internal override void ReadJson(JObject json)
        {
            base.ReadJson(json);
            if (json["MinimumValue"] != null) Min = json["MinimumValue"].ToObject<T>();
            if (json["MaximumValue"] != null) Max = json["MaximumValue"].ToObject<T>();
            if (json["StepValue"] != null) Step = json["StepValue"].ToObject<T>();
        }
    }

    public class IntegerSlider : SliderBase<int> { }
    public class IntegerSlider64Bit : SliderBase<long> { }
    public class DoubleSlider : SliderBase<double> { }
}

namespace UnitsUI
{
    /// <summary>A length typed as text in feet; Measure is the length.</summary>
    public class LengthFromString : CoreNodeModels.Input.BasicInteractive<double>
    {
        public object Measure => new DynamoUnits.Length(Value);
    }

    /// <summary>A number in a chosen unit ("Unit" in the graph file).</summary>
    public class UnitInput : CoreNodeModels.Input.BasicInteractive<double>
    {
        public DynamoUnits.Unit SelectedUnit { get; set; } = new DynamoUnits.Unit("autodesk.unit.unit:feet-1.0.1");
        protected internal override void ReadJson(JObject json)
        {
            base.ReadJson(json);
            if (json["Unit"] != null) SelectedUnit = new DynamoUnits.Unit((string)json["Unit"]);
        }
    }
}

namespace DynamoUnits
{
    public class Length
    {
        public Length(double value) { UnitValue = value; }
        public double UnitValue { get; }
    }

    public class Unit
    {
        public Unit(string typeId) { TypeId = typeId; }
        public string TypeId { get; }
    }
}

namespace DesignScript.Builtin
{
    public class Dictionary
    {
        private readonly Dictionary<string, object> entries = new Dictionary<string, object>();
        public static Dictionary ByDictionary(IDictionary source)
        {
            var dictionary = new Dictionary();
            foreach (DictionaryEntry entry in source) dictionary.entries[Convert.ToString(entry.Key, CultureInfo.InvariantCulture)] = entry.Value;
            return dictionary;
        }
        public IEnumerable<string> Keys => entries.Keys;
        public object ValueAtKey(string key) => entries.TryGetValue(key, out object value) ? value : null;
    }
}
