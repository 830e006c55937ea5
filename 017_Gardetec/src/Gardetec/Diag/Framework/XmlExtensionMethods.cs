/*
 * Reads an XML attribute as text, substituting a default whenever it cannot.
 */
using System.Xml;

namespace Gardetec.Diag.Framework
{
    public static class XmlExtensionMethods
    {
        public static string GetAttributeValue(this XmlNode node, string name, string default_value = null)
        {
            try
            {
                var attribute = node.Attributes[name];
                return attribute != null ? attribute.Value ?? default_value : default_value;
            }
            catch
            {
                // A null node, or one whose Attributes is null, such as a text node, ends up here
                // instead of throwing.
                return default_value;
            }
        }
    }
}
