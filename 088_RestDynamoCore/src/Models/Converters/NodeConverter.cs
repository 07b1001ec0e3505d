/*
 * Reads a polymorphic graph node from JSON by looking at its NodeType string. It creates the
 * matching Node subclass and then lets the serializer fill that instance from the same token.
 * Writing is turned off, so serializing nodes falls back to the serializer's default handling.
 */
using IO.Swagger.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace RestDynamoCore.Models.Converters
{
    public class NodeConverter : JsonConverter
    {
        public override bool CanWrite => false;

        public override bool CanRead => true;

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // The token is loaded whole so that NodeType can be read first and the same data
            // replayed into the chosen instance afterwards.
            var token = JToken.ReadFrom(reader);
            // For an object without a NodeType property the indexer returns null, so this line
            // throws before the switch is reached.
            var nodeType = token["NodeType"].ToObject<string>();
            Node node;
            switch (nodeType)
            {
                case "BooleanInputNode":
                    node = new BooleanInputNode();
                    break;
                case "BooleanOutputNode":
                    node = new BooleanOutputNode();
                    break;
                case "CodeBlockNode":
                    node = new CodeBlockNode();
                    break;
                case "ColorInputNode":
                    node = new ColorInputNode();
                    break;
                case "ConvertBetweenUnitsNode":
                    node = new ConvertBetweenUnitsNode();
                    break;
                case "DateTimeInputNode":
                    node = new DateTimeInputNode();
                    break;
                case "ExtensionNode":
                    node = new ExtensionNode();
                    break;
                case "FloatOutputNode":
                    node = new FloatOutputNode();
                    break;
                case "FormulaNode":
                    node = new FormulaNode();
                    break;
                case "FunctionNode":
                    node = new FunctionNode();
                    break;
                case "InputNode":
                    node = new InputNode();
                    break;
                case "IntegerOutputNode":
                    node = new IntegerOutputNode();
                    break;
                case "NumberInputNode":
                    node = new NumberInputNode();
                    break;
                case "OutputNode":
                    node = new OutputNode();
                    break;
                case "PythonScriptNode":
                    node = new PythonScriptNode();
                    break;
                case "StringInputNode":
                    node = new StringInputNode();
                    break;
                case "StringOutputNode":
                    node = new StringOutputNode();
                    break;
                default:
                    // Names are matched exactly and case-sensitively; any string outside the
                    // listed ones, including a differently cased one, ends reading with an
                    // exception.
                    throw new Exception(nodeType + "Is an unrecognized Node type");
            }
            // Populate reads through a fresh reader over the buffered token and fills the instance
            // created above instead of constructing a new one, so the chosen subclass is kept.
            serializer.Populate(token.CreateReader(), node);
            return node;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override bool CanConvert(Type objectType)
        {
            // Throws on every call; Json.NET asks CanConvert only of converters in a serializer's
            // converter collection, not of converters applied by attribute.
            throw new NotSupportedException();
        }
    }
}
