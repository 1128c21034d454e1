/*
 * Window code-behind that builds a CheckResultViewModel from two database paths and a flag,
 * passing it the window's Close method and the window itself, then gives it the image and progress
 * controls before binding it as DataContext.
 */
using System;
using System.Windows;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.ViewModel;

namespace DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.View
{
    /// <summary>
    /// CheckResultWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CheckResultWindow : Window, IDisposable
    {
        public CheckResultWindow(string dbFile, string dbFile2,bool isKzjPrj)
        {
            InitializeComponent();

            Vm = new CheckResultViewModel(dbFile, dbFile2, isKzjPrj, Close, this);
            Vm.SetImage(ImgOut);
            Vm.SetProecssDataContext(PbProcess);
            DataContext = Vm;
        }

        public CheckResultViewModel Vm { get; set; }

        public void Dispose()
        {
            Vm?.Dispose();
        }
    }
}
