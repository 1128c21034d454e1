/*
 * Template selection dialog: the user picks a review template in MoBan and enters a review name.
 * On OK the chosen step, review and name are exposed through CurSelStep, CurReview and CurPsmc. OK
 * closes with a true result only when a step was picked and the name is not blank; Cancel closes
 * with false.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using MahApps.Metro.Controls;
using SolraTra.FlowXml;
using SolraTra.ViewModel;
using ServiceContract.drarolia.zb.Review;
using WPF.PMSUI.views;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;
using Panel = System.Windows.Controls.Panel;

namespace SolraTra.View
{
    /// <summary>
    /// SelTemplateWiz.xaml 的交互逻辑
    /// </summary>
    public partial class SelTemplateWiz : MetroWindow
    {
        private SelTemplateWizVm _vm;
        public SelTemplateWiz(Window p=null)
        {
            InitializeComponent();
            //创建原型viewmodel
            _vm = new SelTemplateWizVm();
            DataContext = _vm;

            if (p != null)
            {
                Owner = p;
            }
           
            // CurSelStep starts as null, so a caller can tell that no step was confirmed.
            CurSelStep = null;
        }

        private void BtnOk(object sender, RoutedEventArgs e)
        {
            // The three values are stored before the checks, so after a rejected attempt they
            // already hold what was read.
            CurSelStep = MoBan.GetSelectStep();
            CurReview = MoBan.GetSelReivew();
            CurPsmc = MoBan.GetInputMc();

            if (CurSelStep == null)
            {
                BZMessageBoxEx.Info("请选择评审模板!", Application.Current.MainWindow);
                return;
            }

            if (string.IsNullOrWhiteSpace(CurPsmc))
            {
                BZMessageBoxEx.Info("请输入评审名称!", Application.Current.MainWindow);
                return;
            }

            // A true DialogResult is what tells the caller that the Cur properties are valid.
            DialogResult = true;
            Close();
        }

        private void BtnCancel(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// 当前选择应用的步骤
        /// </summary>
        public List<Activity> CurSelStep { get; set; }

        /// <summary>
        /// 当前选择应用的模板一般为第一步的
        /// </summary>
        public ZbReview CurReview { get; set; }

        //根据选择的模板填写评审名称
        public string CurPsmc { get; set; }
    }
}
