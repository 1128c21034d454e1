using System.Windows.Controls;

namespace PMSCommonApi.System
{
    /// <summary>
    /// The user controls attached to a template document, one per page token.
    /// </summary>
    public interface IAttachContent
    {
        void AttachUcContent(string pageToken, UserControl userPage);

        void DetachUcContent(string pageToken);

        UserControl FetchUcContent(string pageToken);

        void ClearUcContent();
    }
}
