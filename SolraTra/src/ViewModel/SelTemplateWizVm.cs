/*
 * View model for a template selection wizard, with no members.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Grid;
using PMZip;

namespace SolraTra.ViewModel
{
    public class SelTemplateWizVm : ViewModelBase
    {
        public SelTemplateWizVm()
        {
        }
    }
}
