using System.Windows;
using PMSCore.Data;
using WPF.PMSUI.views;

namespace PMSCore.View
{
    /// <summary>
    /// Asks the page of the technical bid at which the chosen tree node starts. PageNumber starts
    /// as the node's current page, so closing without 确定 keeps it.
    /// </summary>
    public partial class ChosePageWindow : Window
    {
        private readonly int _pageCount;

        public LeftTreeView Node { get; }

        public int PageNumber { get; private set; }

        public ChosePageWindow(LeftTreeView node, int pageCount)
        {
            InitializeComponent();
            Node = node;
            _pageCount = pageCount;
            int offset;
            PageNumber = int.TryParse(node?.Offset, out offset) ? offset : 0;
            NodeText.Text = "节点：" + node?.Text;
            PageCountText.Text = "技术标共 " + pageCount + " 页";
            PageBox.Text = PageNumber.ToString();
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            int page;
            if (!int.TryParse(PageBox.Text, out page) || page < 1 || page > _pageCount)
            {
                BZMessageBoxEx.Error("请输入1到" + _pageCount + "之间的页码！", this);
                return;
            }
            PageNumber = page;
            Close();
        }
    }
}
