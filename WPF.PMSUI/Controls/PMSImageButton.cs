using System.Windows.Controls;

namespace WPF.PMSUI.Controls
{
    /// <summary>
    /// The program's button; its content (an image, a text) is set by the view that uses it.
    /// </summary>
    public class PMSImageButton : Button
    {
    }
}
