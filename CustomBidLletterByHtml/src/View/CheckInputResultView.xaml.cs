/*
 * Shows a modal window that lists properties which failed an input check. ShowCheckInputResult
 * fills the dialog's error list on the UI thread and blocks until the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using CustomBidLletterByHtml.Data;

namespace CustomBidLletterByHtml.View
{
    /// <summary>
    /// CheckInputResultView.xaml 的交互逻辑
    /// </summary>
    public partial class CheckInputResultView : Window
    {
        public CheckInputResultView()
        {
            InitializeComponent();
        }

        public static void ShowCheckInputResult(IEnumerable<Property> properties)
        {
            // Invoke runs the block on the UI thread and waits for it; with no current
            // application, nothing is shown.
            Application.Current?.Dispatcher.Invoke(new Action(() =>
            {
                var view = new CheckInputResultView();
                foreach (var property in properties)
                {
                    // Adds a new Property with the five fields copied, so the dialog does not
                    // share instances with the caller.
                    view.ViewModel.ErrorCollection.Add(new Property(){Name = property.Name,Attribute = property.Attribute,Value = property.Value,IsNeed = property.IsNeed,Hint = property.Hint});
                }
                view.ShowDialog();
            }));
        }
    }
}
