/*
 * Parses a provider configuration node into the default provider's name and a table of Provider
 * entries keyed by their name attribute.
 */
using System.Collections;
using System.Xml;

namespace PELDEBEX.Library.Provider
{
    /// <summary>
    /// Reads a provider section: its "defaultProvider" attribute and each providers/add entry.
    /// </summary>
    public class ProviderConfiguration
    {
        protected string defaultProvider;
        private Hashtable m_providers = new Hashtable();

        public string DefaultProvider
        {
            get { return defaultProvider; }
        }

        public Hashtable Providers
        {
            get { return m_providers; }
        }

        public virtual void LoadValuesFromConfigurationXml(XmlNode node)
        {
            // The node must carry a defaultProvider attribute.
            defaultProvider = node.Attributes["defaultProvider"].Value;
            foreach (XmlNode entry in node.SelectNodes("providers/add"))
            {
                Provider provider = new Provider(entry.Attributes);
                // Entries sharing a name overwrite one another, so the last one wins.
                m_providers[provider.Name] = provider;
            }
        }
    }
}
