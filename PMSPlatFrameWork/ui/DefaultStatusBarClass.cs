namespace PMSPlatFrameWork.ui.defaultview
{
    /// <summary>
    /// A status bar message, sent through Messenger.Default; the status bar shows each value that
    /// is not null and keeps the others.
    /// </summary>
    public class DefaultStatusBarClass
    {
        public string Area { get; set; }

        public string Qqcode { get; set; }

        public string Tel { get; set; }

        public string EvaluationMethod { get; set; }
    }
}
