using System;

namespace PMSPlatFrameWork.ui
{
    /// <summary>
    /// Modules (views) registered by token by the bundles, and created by token by the others.
    /// </summary>
    public interface IPlatformModuleService
    {
        void RegisterModule(string token, Type type);

        /// <summary>
        /// Creates the module registered under token; null when none is registered.
        /// </summary>
        IModulePart CreateModule(IWorkBench workBench, string token, string label, string aRef);

        /// <summary>
        /// Creates the module registered under token; null when none is registered.
        /// </summary>
        IModulePart CreateModule(IWorkBench workBench, string token, string label, string aRef, string desc);
    }
}
