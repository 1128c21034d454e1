/*
 * Contract whose single method builds and returns a WPF main Window.
 */
using System.Windows;

namespace SolraTra.Template
{
    public interface IMainWindow
    {
        Window CreateMainWindow();
    }
}
