namespace PMSPlatFrameWork.ui
{
    /// <summary>
    /// A module made by IPlatformModuleService.CreateModule; it keeps the values it was created with.
    /// </summary>
    public interface IModulePart
    {
        string Token { get; set; }

        string Label { get; set; }

        string Ref { get; set; }

        string Desc { get; set; }
    }
}
