// Stand-in for DevExpress.Xpf.Editors.Settings: the editor kinds a bar edit item shows (text only).
namespace DevExpress.Xpf.Editors.Settings
{
    public abstract class BaseEditSettings
    {
    }

    public class TextEditSettings : BaseEditSettings
    {
    }
}
