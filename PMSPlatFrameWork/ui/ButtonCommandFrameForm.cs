using System;
using System.Collections.Generic;

namespace PMSPlatFrameWork.ui.defaultview
{
    /// <summary>
    /// The IButtonCommand service: toolbar actions by command token. A second registration under
    /// the same token replaces the first.
    /// </summary>
    public class ButtonCommandFrameForm : IButtonCommand
    {
        private readonly Dictionary<string, Action> _actions = new Dictionary<string, Action>();

        public void RegisterButtonCommandFactory(string token, Action action)
        {
            _actions[token] = action;
        }

        public Dictionary<string, Action> GetAllAction()
        {
            return _actions;
        }
    }
}
