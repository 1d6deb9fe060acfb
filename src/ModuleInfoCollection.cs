using log4net;

namespace PELDEBEX.Client.Framework
{
    public static class ModuleInfoCollection
    {
        /// <summary>
        /// Reports a module's start-up message, logged under the module's type.
        /// </summary>
        public static void OnModuleInitializing(object module, string message)
        {
            LogManager.GetLogger(module.GetType()).Info(message);
        }
    }
}
