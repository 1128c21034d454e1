using PMSCore.ViewModel;
using PMSPlatFrameWork.ui;
using PMSPlatFrameWork.ui.defaultview;

namespace PMSCore.View
{
    /// <summary>
    /// The "NewTbWizard" module: the page of the new-bid wizard where the tender file and the bid
    /// project's place are chosen.
    /// </summary>
    public partial class NewTbWizard : ModulePart, IWizardView, INewTbPrj
    {
        public NewTbWizardViewModel ViewModel { get; }

        public NewTbWizard()
        {
            InitializeComponent();
            ViewModel = new NewTbWizardViewModel();
            DataContext = ViewModel;
        }

        public string UnzipDirectory => ViewModel.UnzipDirectory;

        public string DestFileName => ViewModel.EdtTargetPath;
    }
}
