// The control's coclass interface and the managed event view of its event interface, as
// BRITETORPdfOcxClass and the event provider implement them.
namespace EvdeVex
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because of ComImport with CoClass, C# lets code write new BRITETORPdfOcx(), which creates
    /// BRITETORPdfOcxClass. Combining both interfaces lets one reference call the control's methods
    /// and subscribe to its events.
    /// </summary>
    [ComImport, Guid("3A59B501-2943-4A67-9D01-24C9F4E37A12"), CoClass(typeof(BRITETORPdfOcxClass))]
    public interface BRITETORPdfOcx : _DHNCAPdfOcx, _DHNCAPdfOcxEvents_Event
    {
    }

    /// <summary>
    /// ComEventInterface binds these events to the source interface _DHNCAPdfOcxEvents, and the
    /// runtime uses the named provider type to connect subscriptions.
    /// </summary>
    [ComEventInterface(typeof(_DHNCAPdfOcxEvents), typeof(_DHNCAPdfOcxEvents_EventProvider))]
    public interface _DHNCAPdfOcxEvents_Event
    {
        event _DHNCAPdfOcxEvents_AfterSignPdfEventHandler AfterSignPdf;
        event _DHNCAPdfOcxEvents_AfterSavePdfEventHandler AfterSavePdf;
        event _DHNCAPdfOcxEvents_AfterDeleteSignatureEventHandler AfterDeleteSignature;
        event _DHNCAPdfOcxEvents_AfterLoadOcxEventHandler AfterLoadOcx;
    }

    internal sealed partial class _DHNCAPdfOcxEvents_EventProvider
    {
        /// <summary>
        /// Each explicit event forwards add and remove to the provider's add_ and remove_ methods
        /// of the same event name.
        /// </summary>
        event _DHNCAPdfOcxEvents_AfterSignPdfEventHandler _DHNCAPdfOcxEvents_Event.AfterSignPdf { add { add_AfterSignPdf(value); } remove { remove_AfterSignPdf(value); } }
        event _DHNCAPdfOcxEvents_AfterSavePdfEventHandler _DHNCAPdfOcxEvents_Event.AfterSavePdf { add { add_AfterSavePdf(value); } remove { remove_AfterSavePdf(value); } }
        event _DHNCAPdfOcxEvents_AfterDeleteSignatureEventHandler _DHNCAPdfOcxEvents_Event.AfterDeleteSignature { add { add_AfterDeleteSignature(value); } remove { remove_AfterDeleteSignature(value); } }
        event _DHNCAPdfOcxEvents_AfterLoadOcxEventHandler _DHNCAPdfOcxEvents_Event.AfterLoadOcx { add { add_AfterLoadOcx(value); } remove { remove_AfterLoadOcx(value); } }
    }
}
