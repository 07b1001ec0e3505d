// The common library's XML node and attribute readers (REX.Common), missing from its sources: a missing attribute gives "" / false.
using System.Xml;

namespace REX.Common
{
  /// <summary>
  /// Attribute readers the extension settings reader calls: a missing attribute gives "" / false.
  /// </summary>
  public class REXXMLHelper
  {
    /// <summary>The node is the element (or other node) of that name.</summary>
    public static bool IsNode(XmlNode Node, string Name)
    {
      return Node != null && Node.Name == Name;
    }

    public static bool IsAttribute(XmlNode Node, string Name)
    {
      return Node.Attributes != null && Node.Attributes[Name] != null;
    }

    public static string GetAttributeAsString(XmlNode Node, string Name)
    {
      return IsAttribute(Node, Name) ? Node.Attributes[Name].Value : "";
    }

    public static bool GetAttributeAsBool(XmlNode Node, string Name)
    {
      string value = GetAttributeAsString(Node, Name).ToLower();
      return value == "true" || value == "yes" || value == "1";
    }
  }
}
