using System.Windows;
using System.Windows.Controls;

namespace PMSInputModelService
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Holds an empty grid and is opened at application startup.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
