namespace PMSCommonApi.System
{
    /// <summary>
    /// A user control created by token (IUserControlServer.CreateModule), which sets these four.
    /// </summary>
    public interface IPmsUserControl
    {
        string Token { get; set; }

        string Label { get; set; }

        string Ref { get; set; }

        string Desc { get; set; }
    }
}
