using System;
using System.Collections.Generic;

namespace PELDEBEX.Client.Framework
{
    /// <summary>
    /// Base of the client's modules: holds the handler a module registers for each action key.
    /// </summary>
    public abstract class BaseClass : IDisposable
    {
        private Dictionary<string, Func<string, object, EventArgs, EventArgs>> m_actions = new Dictionary<string, Func<string, object, EventArgs, EventArgs>>();

        public virtual void RegisterHandlers()
        {
        }

        protected void AddSupportedAction(string key, Func<string, object, EventArgs, EventArgs> handler)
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
