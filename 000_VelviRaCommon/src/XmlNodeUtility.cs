using System.Xml;

namespace VelviRa.Common
{
    public static class XmlNodeUtility
    {
        /// <summary>The value of the attribute with this qualified name, or "" when the node has none.</summary>
        public static string GetAttributeValueAsString(XmlNode node, string qualifiedAttributeName)
        {
            XmlAttribute attribute = node.Attributes == null ? null : node.Attributes[qualifiedAttributeName];
            return attribute == null ? "" : attribute.Value;
        }
    }
}
