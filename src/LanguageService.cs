using System.Resources;

namespace PELDEBEX.Client.Language
{
    public static class LanguageService
    {
        private static ResourceManager m_strings = new ResourceManager("PELDEBEX.Client.Note.Editor.Strings", typeof(LanguageService).Assembly);

        /// <summary>
        /// The text for a key from the module's string resources (Strings.restext).
        /// </summary>
        public static string GetString(string key)
        {
            return m_strings.GetString(key);
        }
    }
}
