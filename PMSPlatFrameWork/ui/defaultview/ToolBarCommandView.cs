using System;
using System.Windows;
using System.Windows.Controls;

namespace PMSPlatFrameWork.ui.defaultview
{
    /// <summary>
    /// The main window's toolbar: one button per ToolBarList item. A click runs the action
    /// registered under the item's token, then refreshes every button. A button is enabled when an
    /// action is registered for it and its update handler (if any) leaves BarButtonInfo.IsEnabled
    /// true.
    /// </summary>
    public class ToolBarCommandView : ToolBar, ICommandBar
    {
        private ToolBarListAndCommands _buttonCommandActions;

        public ToolBarListAndCommands ButtonCommandActions
        {
            get { return _buttonCommandActions; }
            set
            {
                _buttonCommandActions = value;
                Items.Clear();
                if (value?.ToolBarList?.Items == null)
                {
                    return;
                }
                foreach (ToolBarItem item in value.ToolBarList.Items)
                {
                    Button button = new Button { Content = item.Caption, Tag = item.Token, Padding = new Thickness(8, 2, 8, 2) };
                    button.Click += Button_Click;
                    Items.Add(button);
                }
                UpdateStatus();
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Action action = GetAction((string)((Button)sender).Tag);
            action?.Invoke();
            UpdateStatus();
        }

        public void UpdateStatus()
        {
            foreach (object item in Items)
            {
                Button button = item as Button;
                if (button == null)
                {
                    continue;
                }
                string token = (string)button.Tag;
                BarButtonInfo info = new BarButtonInfo();
                Action<BarButtonInfo> handler = null;
                if (token != null && _buttonCommandActions.ButtonUpdateHandlers != null)
                {
                    _buttonCommandActions.ButtonUpdateHandlers.TryGetValue(token, out handler);
                }
                handler?.Invoke(info);
                button.IsEnabled = info.IsEnabled && GetAction(token) != null;
            }
        }

        private Action GetAction(string token)
        {
            Action action = null;
            if (token != null && _buttonCommandActions?.ButtonActions != null)
            {
                _buttonCommandActions.ButtonActions.TryGetValue(token, out action);
            }
            return action;
        }
    }
}
