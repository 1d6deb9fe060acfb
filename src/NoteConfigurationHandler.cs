/*
 * Builds a new NoteConfiguration from the section's XML node on each call, ignoring parent and
 * context.
 */
using System.Configuration;
using System.Xml;
namespace PELDEBEX.Client.Note.Editor
{
    public class NoteConfigurationHandler : IConfigurationSectionHandler
    {
        #region IConfigurationSectionHandler Members
        public virtual object Create(object parent, object context, XmlNode node)
        {
            NoteConfiguration configuration = new NoteConfiguration();
            configuration.LoadValuesFromConfigurationXml(node);
            return configuration;
        }
        #endregion
    }
}
