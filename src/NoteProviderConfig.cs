using System.Configuration;

namespace PELDEBEX.Client.Config
{
    public static class NoteProviderConfig
    {
        /// <summary>
        /// The user's chosen note provider: appSettings key "Note.DefaultProvider".
        /// </summary>
        public static string DefaultProvider
        {
            get { return ConfigurationManager.AppSettings["Note.DefaultProvider"]; }
        }
    }
}
