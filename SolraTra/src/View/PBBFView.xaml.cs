/*
 * Code-behind for a module view that binds a new PBBFViewModel and sends its button click to that
 * view model.
 */
using System.Windows;
using System.Windows.Controls;
using SolraTra.ViewModel;
using PMSPlatFrameWork.ui.defaultview;

namespace SolraTra.View
{
    /// <summary>
    /// 	PBBFView.xaml 的交互逻辑
    /// </summary>
    public partial class PBBFView : ModulePart
    {
        private PBBFViewModel _viewModel;

        public PBBFViewModel ViewModel
        {
            get { return _viewModel; }
            set { _viewModel = value; }
        }

        public PBBFView()
        {
            InitializeComponent();
            ViewModel = new PBBFViewModel();
            DataContext = ViewModel;
        }
        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            // The parameter work happens in the view model; the view keeps no state of its own.
            ViewModel.ButtonSetParameter();
        }
    }
}
