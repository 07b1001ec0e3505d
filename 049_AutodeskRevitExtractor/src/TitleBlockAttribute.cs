/*
 * Holds one title block attribute as a read-only record: a name, an AreaBox region, an identifier,
 * an integer custom attribute id and a template value. It has private setters, so values come only
 * from the constructor. Newtonsoft.Json writes it under snake_case keys such as area_box and
 * custom_attribute_id, and nests the AreaBox's own x, width, y and height.
 */
using System.Collections.Concurrent;

using Autodesk.Revit.DB;

using Autodesk.BlueGlue.Performance;
using ExtractorToolkitInterop;

using Microsoft.Win32;
using Newtonsoft.Json;

namespace Autodesk.RevitExtractor
{
    /// <summary>
    /// It's a transfer class for serialization of title block attribute.
    /// </summary>
    public class TitleBlockAttribute
    {
        public TitleBlockAttribute(string name, AreaBox areaBox, string identifier, int customAttributeId, string templateValue)
        {
            Name = name;
            AreaBox = areaBox;
            Identifier = identifier;
            CustomAttributeId = customAttributeId;
            TemplateValue = templateValue;
        }

        [JsonProperty("name")]
        public string Name { get; private set; }

        [JsonProperty("area_box")]
        public AreaBox AreaBox { get; private set; }

        [JsonProperty("identifier")]
        public string Identifier { get; private set; }

        [JsonProperty("custom_attribute_id")]
        public int CustomAttributeId { get; private set; }

        [JsonProperty("template_value")]
        public string TemplateValue { get; private set; }
    }
}
