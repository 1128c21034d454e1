namespace PMSFramework.Service
{
    /// <summary>
    /// Points to one registered service; pass it to IBundleContext.GetService.
    /// </summary>
    public interface IServiceReference
    {
    }
}
