// Stand-in for DevExpress's WPF data grid: the grid's XAML namespace (an http URI).
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/grid", "DevExpress.Xpf.Grid")]
