using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PMSCore.ViewModel;

namespace PMSCore.View
{
    /// <summary>
    /// Runs the integrity check of the open project when made; IsShow tells whether it found
    /// anything to show. A double click on a problem moves the main window to its place.
    /// </summary>
    public partial class IntegrityCheckView : Window
    {
        public IntegrityCheckViewModel ViewModel { get; }

        public bool IsShow { get; }

        public IntegrityCheckView()
        {
            InitializeComponent();
            ViewModel = new IntegrityCheckViewModel();
            IsShow = ViewModel.CheckStringAndFile();
            DataContext = ViewModel;
        }

        private void List_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ViewModel.DoubleClick((sender as ListView)?.SelectedItem);
        }
    }
}
