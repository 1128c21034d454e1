// Stand-in for DevExpress.Xpf.Bars.BarEditItem: a caption and a text editor bound to EditValue.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Bars
{
    public class BarEditItem : StackPanel
    {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register(
            nameof(EditValue), typeof(object), typeof(BarEditItem),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        private readonly TextBlock _caption = new TextBlock { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(2, 0, 4, 0) };
        private readonly TextBox _editor = new TextBox { VerticalAlignment = VerticalAlignment.Center };

        public BarEditItem()
        {
            Orientation = Orientation.Horizontal;
            Children.Add(_caption);
            Children.Add(_editor);
            _editor.SetBinding(TextBox.TextProperty, new Binding(nameof(EditValue))
            {
                Source = this,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            });
        }

        public object EditValue
        {
            get { return GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }

        public object Content
        {
            get { return _caption.Text; }
            set { _caption.Text = value?.ToString(); }
        }

        public double EditWidth
        {
            get { return _editor.Width; }
            set { _editor.Width = value; }
        }

        /// <summary>
        /// Kept but never read: this stub always edits through a TextBox, whereas DevExpress picks
        /// the editor kind from these settings.
        /// </summary>
        public BaseEditSettings EditSettings { get; set; }
    }
}
