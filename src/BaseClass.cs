using System;
using System.Collections.Generic;
using Handler = System.Func<string, object, System.EventArgs, System.EventArgs>;

namespace PELDEBEX.Client.Framework
{
    /// <summary>
    /// Base of the client's modules: holds the handler a module registers for each action key.
    /// </summary>
    public abstract class BaseClass : IDisposable
    {
        private Dictionary<string, Handler> m_actions = new Dictionary<string, Handler>();

        public virtual void RegisterHandlers()
        {
        }

        protected void AddSupportedAction(string key, Handler handler)
        {
            m_actions[key] = handler;
        }

        /// <summary>
        /// Runs the handler registered under key and returns its result.
        /// </summary>
        public EventArgs PerformAction(string key, object sender, EventArgs e)
        {
            return m_actions[key](key, sender, e);
        }

        protected abstract void DisposeModule();

        public void Dispose()
        {
            DisposeModule();
        }
    }
}
