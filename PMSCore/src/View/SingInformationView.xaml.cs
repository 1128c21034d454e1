using System.Windows;
using PMSCore.ViewModel;
using ServiceContract.drarolia.tb;

namespace PMSCore.View
{
    /// <summary>
    /// Shows the signing requirements of the project (its SingTenders, with the summary values)
    /// before the bid file is built.
    /// </summary>
    public partial class SingInformationView : Window
    {
        public SingInformationViewModel ViewModel { get; }

        public bool HasSingInformation => ViewModel.HasSingInformation;

        public SingInformationView(ITbDataContext tbDataContext)
        {
            InitializeComponent();
            ViewModel = new SingInformationViewModel(tbDataContext);
            DataContext = ViewModel;
        }
    }
}
