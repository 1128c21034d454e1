// Stand-in for MahApps.Metro's MetroWindow: a plain WPF window (no Metro chrome).
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]
[assembly: XmlnsPrefix("http://metro.mahapps.com/winfx/xaml/controls", "mah")]

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// A window styled by the Metro theme in the real library; here an ordinary Window.
    /// </summary>
    public class MetroWindow : Window
    {
    }
}
