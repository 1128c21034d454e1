using System.Windows;

namespace CustomBidLletterByHtml
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Empty constructor; the start page comes from StartupUri in the markup.
        /// </summary>
        public App()
        {
        }
    }
}
