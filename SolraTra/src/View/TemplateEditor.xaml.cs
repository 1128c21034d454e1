/*
 * User control that wraps an ActivityTemplateEdtVm. It is filled either from an activity list
 * passed to the constructor or from a file through LoadFromFile. GetSelStep and GetSelReview
 * return what the view model's GetStep and GetReview give.
 */
using SolraTra.FlowXml;
using SolraTra.ViewModel;
using ServiceContract.drarolia.zb.Review;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace SolraTra.View
{
    /// <summary>
    /// TemplateEditor.xaml 的交互逻辑
    /// </summary>
    public partial class TemplateEditor : UserControl
    {
        string _file;
        ActivityTemplateEdtVm _vm;
        public TemplateEditor()
        {
            InitializeComponent();

            //创建原型viewmodel
            _vm = new ActivityTemplateEdtVm();

            DataContext = _vm;
        }

        /// <summary>
        /// Same setup as the parameterless constructor, then the given activities are loaded into
        /// the view model.
        /// </summary>
        public TemplateEditor(List<Activity> curActivities)
        {
            InitializeComponent();

            //创建原型viewmodel
            _vm = new ActivityTemplateEdtVm();

            DataContext = _vm;

            _vm.loadactivity(curActivities);
        }

        public void LoadFromFile(string fileName)
        {
            _file = fileName;
            _vm.LoadFromFile(fileName);
        }

        public List<Activity> GetSelStep()
        {
            return _vm.GetStep();
        }

        public ZbReview GetSelReview()
        {
            return _vm.GetReview();
        }
    }
}
