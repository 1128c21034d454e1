using System;
using System.Collections.Generic;

namespace PMSPlatFrameWork.ui
{
    /// <summary>
    /// Data input actions (imports), keyed by token.
    /// </summary>
    public interface IInputCommand
    {
        void RegisterInputCommandFactory(string token, Action action);

        Dictionary<string, Action> GetAllAction();
    }
}
