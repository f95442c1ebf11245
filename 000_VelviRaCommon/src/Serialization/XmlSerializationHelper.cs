using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace VelviRa.Common.Serialization
{
    public static class XmlSerializationHelper
    {
        public static string Serialize<T>(T value)
        {
            using (StringWriter writer = new Utf8StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
                return writer.ToString();
            }
        }

        /// <summary>The serialized value as the root element of a document of its own.</summary>
        public static XmlElement SerializeToXmlElement<T>(T value)
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(Serialize(value));
            return xmlDocument.DocumentElement;
        }

        public static T Deserialize<T>(string xml)
        {
            using (StringReader reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        /// <summary>The callers write the text as UTF-8, so the XML declaration must say so.</summary>
        private sealed class Utf8StringWriter : StringWriter
        {
            public override Encoding Encoding => Encoding.UTF8;
        }
    }
}
