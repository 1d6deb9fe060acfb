/*
 * Base for named providers, each set up by Initialize from a name-value collection.
 */
using System.Collections.Specialized;

namespace PELDEBEX.Library.Provider
{
    public abstract class ProviderBase
    {
        public string Name { get; set; }

        public abstract void Initialize(NameValueCollection configValue);
    }
}
