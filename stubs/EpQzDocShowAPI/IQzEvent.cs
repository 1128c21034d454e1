// Stand-in for the vendor bridge's callback interface: the viewer page calls these back.
namespace EpQzDocShowAPI
{
    public interface IQzEvent
    {
        /// <summary>The viewer page is ready.</summary>
        void init();

        /// <summary>A seal was put on the open file; the argument is the URL of the sealed copy.</summary>
        void afterSignPDF(string filepath);

        /// <summary>A seal was deleted from the open file.</summary>
        void afterDelSignature();
    }
}
