using System;
using System.Collections.Generic;

namespace PMSPlatFrameWork.ui
{
    /// <summary>
    /// The toolbar's button update handlers, keyed by the button's command token; each sets the
    /// BarButtonInfo it is given.
    /// </summary>
    public interface IButtonCommandUpdate
    {
        void RegisterButtonCommandUpdateFactory(string token, Action<BarButtonInfo> handler);

        Dictionary<string, Action<BarButtonInfo>> GetAllUpdateHandler();
    }
}
