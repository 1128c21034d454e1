/*
 * A window with no logic of its own beyond closing itself when its load button is clicked.
 */
using System.Windows;
using System.Windows.Controls;
using CustomBidLletterByHtml.Data;

namespace CustomBidLletterByHtml.View
{
    /// <summary>
    /// ShowAttributeView.xaml 的交互逻辑
    /// </summary>
    public partial class ShowAttributeView : Window
    {
        public ShowAttributeView()
        {
            InitializeComponent();
 
        }

        private void BtnLoad_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
