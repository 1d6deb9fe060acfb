/*
 * Base class for note providers and factory for them. Instance() looks up the configured default
 * provider, creates its type by reflection, sets its name, initializes it with the configured
 * attributes and caches it. Later calls for the same default return the same object. Subclasses
 * supply the four compose and view operations. Initialize and Close do nothing here.
 */
using System;
using System.Collections;
using log4net;
using System.Reflection;
using PELDEBEX.Library.Provider;
using PELDEBEX.Client.Framework.Note.Editor.EventArgs;

namespace PELDEBEX.Client.Note.Editor
{
    public abstract class NoteProvider : ProviderBase
	{
        #region properties
        protected static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Maps "Note::"-prefixed provider names to created providers and is shared by all callers.
		/// </summary>
		private static Hashtable m_providers = new Hashtable();
        #endregion

        #region abstract methods
        public abstract void composeNewNote(ComposeNewNoteArgs args);
        public abstract void onComposeNewNoteDialog(ComposeNewNoteArgs args);
        public abstract void viewNote(ViewNoteArgs args);
        public abstract void viewNoteDialog(ViewNoteArgs args);
        #endregion

        #region static methods
        public static NoteProvider Instance()
        {
            NoteConfiguration configuration = NoteConfiguration.Instance;
            PELDEBEX.Library.Provider.Provider provider = (PELDEBEX.Library.Provider.Provider)configuration.Providers[configuration.DefaultProvider];
            // For example, a default named "Local" is cached under "Note::Local".
            string providerKey = "Note::" + configuration.DefaultProvider;

            // Any failure while creating the provider is logged and rethrown as
            // ConfigurationErrorsException. This includes an unknown provider name, a type that
            // cannot be resolved, or a type that is not a NoteProvider. Nothing is cached, so the
            // next call tries again.
            if (NoteProvider.m_providers[providerKey] == null)
            {
                try
                {
                    NoteProvider noteProvider = Activator.CreateInstance(Type.GetType(provider.Type)) as NoteProvider;
                    noteProvider.Name = provider.Name;
                    noteProvider.Initialize(provider.Attributes);
                    NoteProvider.m_providers[providerKey] = noteProvider;
                }
                catch (Exception e)
                {
                    logger.Error("Unable to load provider", e);
                    throw new System.Configuration.ConfigurationErrorsException("Unable to load provider", e);
                }
            }
            return NoteProvider.m_providers[providerKey] as NoteProvider;
        }
        #endregion

        #region instance methods
        public override void Initialize(System.Collections.Specialized.NameValueCollection configValue)
        {
        }

        public virtual void Close()
        {
        }
        #endregion
    }
}
