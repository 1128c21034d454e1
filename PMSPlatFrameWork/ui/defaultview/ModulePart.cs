using System.Windows.Controls;

namespace PMSPlatFrameWork.ui.defaultview
{
    /// <summary>
    /// The base of every module view (the XAML root of the modules): a UserControl that keeps the
    /// values IPlatformModuleService.CreateModule gave it.
    /// </summary>
    public class ModulePart : UserControl, IModulePart
    {
        public string Token { get; set; }

        public string Label { get; set; }

        public string Ref { get; set; }

        public string Desc { get; set; }
    }
}
