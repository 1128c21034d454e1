using System;
using System.Collections.Generic;

namespace PMSPlatFrameWork.ui.defaultview
{
    /// <summary>
    /// What a ToolBarCommandView shows: the buttons, and the actions and update handlers by token
    /// (IButtonCommand.GetAllAction, IButtonCommandUpdate.GetAllUpdateHandler).
    /// </summary>
    public class ToolBarListAndCommands
    {
        public ToolBarList ToolBarList { get; set; }

        public Dictionary<string, Action> ButtonActions { get; set; }

        public Dictionary<string, Action<BarButtonInfo>> ButtonUpdateHandlers { get; set; }
    }
}
