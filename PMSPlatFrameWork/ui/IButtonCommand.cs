using System;
using System.Collections.Generic;

namespace PMSPlatFrameWork.ui
{
    /// <summary>
    /// The toolbar's button actions, keyed by the button's command token.
    /// </summary>
    public interface IButtonCommand
    {
        void RegisterButtonCommandFactory(string token, Action action);

        Dictionary<string, Action> GetAllAction();
    }
}
