namespace PMSSignature.ViewModel
{
    /// <summary>
    /// 签章窗口左侧的一个文件：目录（Token、Name）、生成目录中的文件与是否须签章
    /// </summary>
    public class LeftTreeView
    {
        public string Token { get; set; }

        public string Name { get; set; }

        public string FileName { get; set; }

        public bool IsNeedQZ { get; set; }
    }
}
