using System;
using System.Collections.Generic;

namespace PMSPlatFrameWork.ui.defaultview
{
    /// <summary>
    /// The IPlatformModuleService service: module types by token. CreateModule makes a new
    /// instance of the registered type (public parameterless constructor) each time and gives it
    /// the token, label, reference and description it was asked with.
    /// </summary>
    public class PlatformModuleService : IPlatformModuleService
    {
        private readonly Dictionary<string, Type> _modules = new Dictionary<string, Type>();

        public void RegisterModule(string token, Type type)
        {
            lock (_modules)
            {
                _modules[token] = type;
            }
        }

        public IModulePart CreateModule(IWorkBench workBench, string token, string label, string aRef)
        {
            return CreateModule(workBench, token, label, aRef, "");
        }

        /// <summary>
        /// Null when no module is registered under token or the registered type is no IModulePart.
        /// </summary>
        public IModulePart CreateModule(IWorkBench workBench, string token, string label, string aRef, string desc)
        {
            Type type;
            lock (_modules)
            {
                if (token == null || !_modules.TryGetValue(token, out type))
                {
                    return null;
                }
            }
            IModulePart part = Activator.CreateInstance(type) as IModulePart;
            if (part != null)
            {
                part.Token = token;
                part.Label = label;
                part.Ref = aRef;
                part.Desc = desc;
            }
            return part;
        }
    }
}
