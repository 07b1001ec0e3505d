/*
 * Static helpers for reading XML that ignore case in a limited way. Each attribute getter looks up
 * the given name first and then its lowercase form, and returns a default (empty string, 0, false
 * or null) when the attribute is missing or cannot be parsed. CompareObjectsValues matches two
 * boxed values of the same type, with optional substring matching for strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Globalization;

namespace REX.Common.XML
{
    class REXXML
    {

        public static bool IsNode(XmlNode Node, string Name)
        {
            return (Node.Name.ToLower() == Name.ToLower());
        }

        public static XmlAttribute GetAttribute(XmlNode Node, string Name)
        {
                XmlAttribute Attribute = Node.Attributes[Name];

                // For the name "LCID" this finds "LCID" or "lcid", but not "Lcid".
                if (Attribute == null) Attribute = Node.Attributes[Name.ToLower()];

                return Attribute;
        }

        public static string GetAttributeAsString(XmlNode Node, string Name)
        {
            XmlAttribute Attribute = Node.Attributes[Name];

            if (Attribute == null) Attribute = Node.Attributes[Name.ToLower()];

            if (Attribute != null) 
                return Attribute.Value;

            return "";
        }

        public static int GetAttributeAsInteger(XmlNode Node, string Name)
        {
            XmlAttribute Attribute = Node.Attributes[Name];

            if (Attribute == null) Attribute = Node.Attributes[Name.ToLower()];

            int Integer;
            if (Attribute != null)
                if (Int32.TryParse(Attribute.Value, out Integer))
                    return Integer;


            // A missing or non-integer attribute gives 0, the same result as a real "0".
            return 0;
        }

        public static double GetAttributeAsDouble(XmlNode Node, string Name)
        {
            XmlAttribute Attribute = Node.Attributes[Name];

            if (Attribute == null) Attribute = Node.Attributes[Name.ToLower()];

            double Dbl;
            if (Attribute != null)
                if (double.TryParse(Attribute.Value, NumberStyles.Any, new CultureInfo("en-US", false).NumberFormat, out Dbl))
                    return Dbl;

            return 0;
        }


        public static bool GetAttributeAsBool(XmlNode Node, string Name)
        {
            XmlAttribute Attribute = Node.Attributes[Name];

            if (Attribute == null) Attribute = Node.Attributes[Name.ToLower()];

            if (Attribute != null)
                if (Attribute.Value == "true") 
                    return true;

            return false;
        }


        public static object GetAttributeAsObject(XmlNode Node, string Name)
        {
            XmlAttribute Attribute = Node.Attributes[Name];

            if (Attribute == null) Attribute = Node.Attributes[Name.ToLower()];

            if (Attribute != null)
            {
                int Integer;
                if (Int32.TryParse(Attribute.Value, out Integer))
                {
                    // "0" yields null, the same as a missing attribute. Non-numeric, non-empty
                    // text is returned as a string.
                    if (Integer != 0)
                        return Integer;
                }
                else if (Attribute.Value != "")
                    return Attribute.Value;
            }

            return null;
        }

        public static bool CompareObjectsValues(object V1, object V2)
        {
            return CompareObjectsValues(V1, V2, false);
        }


        public static bool CompareObjectsValues(object V1, object V2, bool List)
        {
            // Values of different types never match, so int 5 and string "5" give false.
            // Same-typed values other than int or string also give false.
            if ((V1.GetType().Equals(V2.GetType())))
            {
                if (V1.GetType().Equals(typeof(int)) && ((int)V1 == (int)V2)) 
                    return true;
                else if (V1.GetType().Equals(typeof(string)))
                    if ((string)V1 == (string)V2)
                        return true;
                    else if (List)
                    {
                        // In list mode a string that contains the other counts as a match. "a;b;c"
                        // matches "b", and an empty string matches any string.
                        if (((string)V1).IndexOf((string)V2) >= 0) 
                            return true;
                        if (((string)V2).IndexOf((string)V1) >= 0) 
                            return true;
                    }
            }
            return false;
        }
    }
}
