using System.Xml;

namespace REX.Common
{
    /// <summary>
    /// The attribute readers of REXXML as extension methods of XmlNode, as RegionalSettings calls them.
    /// </summary>
    internal static class REXXMLExtensions
    {
        public static string GetAttributeAsString(this XmlNode Node, string Name) { return XML.REXXML.GetAttributeAsString(Node, Name); }
        public static bool GetAttributeAsBool(this XmlNode Node, string Name) { return XML.REXXML.GetAttributeAsBool(Node, Name); }
        public static bool IsAttribute(this XmlNode Node, string Name) { return XML.REXXML.GetAttribute(Node, Name) != null; }
    }
}
