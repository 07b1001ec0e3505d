/*
 * Converts objects to and from XML text with XmlSerializer for the type given as T. WriteToFile
 * serializes first and then writes the text as UTF-16. FromXmlString reads with DTD processing
 * prohibited and no resolver, so input that carries a DOCTYPE throws instead of being expanded.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace ATFRevitWCFInterface
{
    public static class XmlStringSerializer
    {
        public static void WriteToFile<T>(T t, string fileName)
        {
            string text = XmlStringSerializer.ToXmlString(t);
            File.WriteAllText(fileName, text, Encoding.Unicode);
        }

        public static String ToXmlString<T>(T t)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, t);
            return writer.ToString();
        }

        public static T FromXmlString<T>(string xmlString)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            // The reader is built by hand so that the two settings below apply before
            // deserializing.
            XmlTextReader reader = new XmlTextReader(new StringReader(xmlString));
            reader.DtdProcessing = DtdProcessing.Prohibit;
            reader.XmlResolver = null;
            return (T)serializer.Deserialize(reader);
        }
    }
}
