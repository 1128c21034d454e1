/*
 * Code-behind for a WPF view that hosts a CreSocialSecurityViewModel and plugs it into the host
 * through ITbModule. The constructor creates the view model and makes it the DataContext. Init,
 * SaveData and Dispose then pass the module context and lifecycle calls on to it. The event
 * handlers push text-box edits into their bindings and show or hide a sibling "ErrorTextBlock"
 * from simple field checks. They also guard the attachment import with a selection check and an
 * overwrite prompt.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using PMSPlatFrameWork.ui.defaultview;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.tb;
using PMSTBZiXinBiao.SocialSecurity.ViewModel;
using WPF.PMSUI.views;

namespace PMSTBZiXinBiao.SocialSecurity.View
{
    public partial class CreSocialSecurityView : ModulePart, ITbModule, IDisposable
    {
        /// <summary>
        /// Kept from Init; the view model is handed the same context object, so both refer to one
        /// instance.
        /// </summary>
        private ITbModuleContext TbModuleContext { get; set; }

        public CreSocialSecurityViewModel ViewModel { get; set; }
        /// <summary>
        /// The view model is created here, but it has no module context until Init runs, so nothing
        /// in it that needs the context may be used before then.
        /// </summary>
        public CreSocialSecurityView()
        {
            InitializeComponent();
            ViewModel = new CreSocialSecurityViewModel();
            DataContext = ViewModel;
        }
        public void Dispose()
        {
            ViewModel.Dispose();
        }


        /// <summary>
        /// Always reports page 0, whatever the view shows.
        /// </summary>
        public int GetCurrentPage()
        {
            return 0;
        }

        /// <summary>
        /// The context must be assigned to the view model before ViewModel.Init is called, because
        /// Init runs against that context.
        /// </summary>
        public void Init(ITbModuleContext tbModuleContext)
        {
            TbModuleContext = tbModuleContext;
            ViewModel.TbModuleContext = tbModuleContext;
            ViewModel.Init();
        }

        /// <summary>
        /// Returns true whenever ViewModel.SaveData completes without throwing; the passed context
        /// is not used, since the view model already holds the one from Init.
        /// </summary>
        public bool SaveData(ITbModuleContext tbModuleContext)
        {
            ViewModel.SaveData();
            return true;
        }

        public void UpdateModule(ITbModuleContext tbModuleContext)
        {
           
        }

        private void Btnsave_OnClick(object sender, RoutedEventArgs e)
        {
            ViewModel.SaveTheGeneratedContent();
        }

        /// <summary>
        /// 导入证书证明材料
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImportCertificationMaterialsOnMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (ViewModel.CreSelectItem == null)
            {
                BZMessageBoxEx.Info("请选择需要导入证明材料的人员！");
                return;
            }

            // A non-empty CertificationMaterials value marks an earlier import, so the user must
            // confirm before it is replaced.
            if (!string.IsNullOrEmpty(ViewModel.CreSelectItem.CertificationMaterials))
            {
                if (!BZMessageBoxEx.Question("所选人员已导入过证书证明材料等附件，是否覆盖？"))
                {
                    return;
                }
            }

            OpenFileDialog fileDialog = new OpenFileDialog
                                        {
                                            CheckFileExists = true,
                                            CheckPathExists = true,
                                            DefaultExt = PmsConsts.ExtPdf2,
                                            Filter = PmsConsts.FilterPdf,
                                            Title = "请选择证书证明材料等附件"
                                        };
            fileDialog.ShowDialog();
        }

        /// <summary>
        /// 绑定属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Text_OnLostFocus(object sender, RoutedEventArgs e)
        {
            // Pushes the box's current text into its bound source when focus leaves; a box without
            // a Text binding is skipped by the null-conditional call.
            var bindingExpression = ((TextBox)sender).GetBindingExpression(TextBox.TextProperty);
            bindingExpression?.UpdateSource();
        }

        /// <summary>
        /// 发生变化时候的表达式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // The source is updated on every keystroke before validating, so the view model
            // already holds the text being checked.
            var bindingExpression = ((TextBox)sender).GetBindingExpression(TextBox.TextProperty);
            bindingExpression?.UpdateSource();
            var box = sender as TextBox;
            var grid = box?.Parent as Grid;
            // The error block is looked up through the box's parent Grid; if the parent is not a
            // Grid or has no "ErrorTextBlock", no validation feedback is shown.
            var errorBlock = grid?.FindName("ErrorTextBlock") as TextBlock;
            if (errorBlock != null)
            {
                // The box's Name chooses the rule: "idCard" uses CheckIdCard, "Card" uses
                // CheckSocialCreditCode, and "Name" only requires non-empty text; boxes with any
                // other name leave the error block as it is.
                if (box.Name.Equals("idCard"))
                {
                    if (ViewModel.CheckIdCard(box.Text))
                    {
                        errorBlock.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        errorBlock.Visibility = Visibility.Visible;
                    }
                }
                else if (box.Name.Equals("Card"))
                {
                    if (ViewModel.CheckSocialCreditCode(box.Text))
                    {
                        errorBlock.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        errorBlock.Visibility = Visibility.Visible;
                    }
                }
                else if (box.Name.Equals("Name"))
                {
                    if (string.IsNullOrEmpty(box.Text))
                    {
                        errorBlock.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        errorBlock.Visibility = Visibility.Hidden;
                    }

                }
            }
        }

        private void ComboBox1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var comboBox = sender as ComboBox;
            var grid = comboBox?.Parent as Grid;
            var errorBlock = grid?.FindName("ErrorTextBlock") as TextBlock;
            if (errorBlock != null)
            {
                // SelectedIndex -1 means nothing is selected; the error block is then sized to the
                // "ComboBoxGrid" width, otherwise it takes the parent grid's width.
                if (comboBox.SelectedIndex == -1)
                {
                    errorBlock.Visibility = Visibility.Visible;
                    errorBlock.Width = (grid.FindName("ComboBoxGrid") as Grid).Width;
                }
                else
                {
                    errorBlock.Visibility = Visibility.Hidden;
                    errorBlock.Width = grid.Width;
                }
            }
        }
    }
}
