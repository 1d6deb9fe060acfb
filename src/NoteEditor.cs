/*
 * Note editor module that, on construction, reports startup progress, fetches the current default
 * note provider and registers four actions that forward compose and view requests to it. The
 * provider, the provider name list and the last constructed editor are held in static fields, so
 * every instance shares them. setDefaultProvider changes the configured default and then replaces
 * the shared provider, and DisposeModule closes it.
 */
using System;
using PELDEBEX.Client.Note.Editor;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Framework.Note.Editor.EventArgs;

namespace PELDEBEX.Client.Note.Editor
{
    [ModuleAttribute("Note.Editor.Modules.NoteEditor")]
    public sealed class NoteEditor : BaseClass
    {
        #region Properties
        private static string[] m_providers;
        private static NoteProvider m_provider;

        /// <summary>
        /// Null until a NoteEditor is constructed, then the most recently constructed one.
        /// </summary>
        private static NoteEditor m_instance = null;
        #endregion

        #region singleton implementation
        /// <summary>
        /// constructor
        /// </summary>
        public NoteEditor()
        {
            init();
            m_instance = this;
        }

        /// <summary>
        /// Singleton
        /// </summary>
        public static NoteEditor instanceOf()
        {
            return m_instance;
        }
        #endregion

        /// <summary>
        /// Hides the base init and runs once from the constructor.
        /// </summary>
        private new void init()
        {
            ModuleInfoCollection.OnModuleInitializing(this, LanguageService.GetString("Form.Main.Shell.Progress.Startup.22"));
            initProvider();
            RegisterHandlers();
        }

        private void initProvider()
        {
            m_provider = NoteProvider.Instance();
        }

        public static string[] Providers
        {
            get
            {
                // Filled from the configuration's provider keys on first access and then kept, so
                // later changes to the configured providers are not seen here.
                if (m_providers == null)
                {
                    m_providers = new string[NoteConfiguration.Instance.Providers.Count];
                    NoteConfiguration.Instance.Providers.Keys.CopyTo(m_providers, 0);
                }
                return m_providers;
            }
        }

        public static void setDefaultProvider(string providerName)
        {
            // The provider is fetched again only when the default actually changed. An unknown or
            // unchanged name leaves the current provider in place.
            if (NoteConfiguration.Instance.changeDefaultProvider(providerName))
                m_provider = NoteProvider.Instance();
        }

        public static string DefaultProviderName
        {
            get
            {
                return m_provider.Name;
            }
        }

        public override void RegisterHandlers()
        {
        	base.RegisterHandlers();
            // Each key maps to a handler that passes the event args on to the current provider.
            base.AddSupportedAction("Note.Editor.SupportedKeys.ComposeNote", this.onComposeNewNote);
            base.AddSupportedAction("Note.Editor.SupportedKeys.ComposeNoteDialog", this.onComposeNewNoteDialog);
            base.AddSupportedAction("Note.Editor.SupportedKeys.ViewNote", this.onViewNote);
            base.AddSupportedAction("Note.Editor.SupportedKeys.ViewNoteDialog", this.onViewNoteDialog);
        }

        /// <summary>
        /// The "as" cast turns args of any other type into null, and that null is still passed to
        /// the provider. Every handler returns null.
        /// </summary>
        private EventArgs onComposeNewNote(string key, object sender, EventArgs e)
        {
            m_provider.composeNewNote(e as ComposeNewNoteArgs);
            return null;
        }

        private EventArgs onComposeNewNoteDialog(string key, object sender, EventArgs e)
        {
            m_provider.onComposeNewNoteDialog(e as ComposeNewNoteArgs);
            return null;
        }
        
        private EventArgs onViewNote(string key, object sender, EventArgs e)
        {
            m_provider.viewNote(e as ViewNoteArgs);
            return null;
        }

        private EventArgs onViewNoteDialog(string key, object sender, EventArgs e)
        {
            m_provider.viewNoteDialog(e as ViewNoteArgs);
            return null;
        }
        protected override void DisposeModule()
        {
            // Closes the shared provider, which is also the object kept in NoteProvider's cache.
            m_provider.Close();
        }
    }
}
