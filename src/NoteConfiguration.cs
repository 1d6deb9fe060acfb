/*
 * Holds the settings of the "PELDEBEX/Note" configuration section and lets its default provider be
 * switched to another configured provider.
 */
using System;
using System.Configuration;
using log4net;
using System.Xml;
using System.ComponentModel;
using PELDEBEX.Library.Provider;
using PELDEBEX.Client.Config;

namespace PELDEBEX.Client.Note.Editor
{
	public class NoteConfiguration : ProviderConfiguration
	{
		/// <summary>
		/// Null if the "PELDEBEX/Note" section is missing or not handled by
		/// NoteConfigurationHandler; later access then throws.
		/// </summary>
		public static NoteConfiguration Instance = ConfigurationManager.GetSection("PELDEBEX/Note") as NoteConfiguration;

		/// <summary>
		/// Returns false and keeps the current default when the name is already the default or no
		/// provider is registered under it.
		/// </summary>
		internal bool changeDefaultProvider(string providerName)
		{
			if (this.defaultProvider != providerName && Providers.ContainsKey(providerName))
			{
				defaultProvider = providerName;
				return true;
			}
			return false;
		}

		public override void LoadValuesFromConfigurationXml(XmlNode node)
		{
			base.LoadValuesFromConfigurationXml(node);

            // A non-empty default from NoteProviderConfig replaces the one read from the XML, but
            // only if that name is a configured provider.
            if (!String.IsNullOrEmpty(NoteProviderConfig.DefaultProvider))
                this.changeDefaultProvider(NoteProviderConfig.DefaultProvider);
		}
    }
}
