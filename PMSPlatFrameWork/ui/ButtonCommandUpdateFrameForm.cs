using System;
using System.Collections.Generic;

namespace PMSPlatFrameWork.ui.defaultview
{
    /// <summary>
    /// The IButtonCommandUpdate service: toolbar update handlers by command token. A second
    /// registration under the same token replaces the first.
    /// </summary>
    public class ButtonCommandUpdateFrameForm : IButtonCommandUpdate
    {
        private readonly Dictionary<string, Action<BarButtonInfo>> _handlers = new Dictionary<string, Action<BarButtonInfo>>();

        public void RegisterButtonCommandUpdateFactory(string token, Action<BarButtonInfo> handler)
        {
            _handlers[token] = handler;
        }

        public Dictionary<string, Action<BarButtonInfo>> GetAllUpdateHandler()
        {
            return _handlers;
        }
    }
}
