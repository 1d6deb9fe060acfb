/*
 * Copies an XML element's attributes into a name-value collection and reads name and type back
 * from it.
 */
using System.Collections.Specialized;
using System.Xml;

namespace PELDEBEX.Library.Provider
{
    /// <summary>
    /// One providers/add entry; all its attributes are kept for the provider's Initialize.
    /// </summary>
    public class Provider
    {
        private NameValueCollection m_attributes = new NameValueCollection();

        public Provider(XmlAttributeCollection attributes)
        {
            // XML allows each attribute name only once per element, so every name maps to a single
            // value here.
            foreach (XmlAttribute attribute in attributes)
                m_attributes[attribute.Name] = attribute.Value;
        }

        public string Name
        {
            // The indexer yields null when the entry has no name attribute.
            get { return m_attributes["name"]; }
        }

        public string Type
        {
            get { return m_attributes["type"]; }
        }

        public NameValueCollection Attributes
        {
            get { return m_attributes; }
        }
    }
}
