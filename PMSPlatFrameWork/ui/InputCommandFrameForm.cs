using System;
using System.Collections.Generic;

namespace PMSPlatFrameWork.ui.defaultview
{
    /// <summary>
    /// The IInputCommand service: input actions by token. A second registration under the same
    /// token replaces the first.
    /// </summary>
    public class InputCommandFrameForm : IInputCommand
    {
        private readonly Dictionary<string, Action> _actions = new Dictionary<string, Action>();

        public void RegisterInputCommandFactory(string token, Action action)
        {
            _actions[token] = action;
        }

        public Dictionary<string, Action> GetAllAction()
        {
            return _actions;
        }
    }
}
