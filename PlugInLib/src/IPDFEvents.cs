// The control's event interface, its managed event view and handlers, as the sink helper, the
// event provider and the AxPDF wrapper (005) use them.
using System.Runtime.InteropServices;

namespace PlugInLib
{
    /// <summary>
    /// ComImport with InterfaceIsIDispatch: the GUID identifies the control's event interface, and
    /// the control calls these members through IDispatch. The parameter lists here therefore have
    /// to agree with the arguments the control sends.
    /// </summary>
    [ComImport, Guid("9C8B5062-D749-434A-9067-C96606ED6962"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPDFEvents
    {
        /// <summary>
        /// Every event except OnBatchSealSignFinish carries just two ints, and the control sets
        /// their meaning.
        /// </summary>
        void OnSignFinish(int param1, int param2);
        void OnSignatureDelete(int param1, int param2);
        void OnLoadUrlFinish(int param1, int param2);
        void OnUploadFinish(int param1, int param2);
        void OnSignSilienceFinish(int param1, int param2);
        void OnBatchSealSignFinish(int param1, int param2, string param3);
        void OnConvertFileToPdfFinish(int param1, int param2);
        void OnHandSignFinish(int param1, int param2);
    }

    /// <summary>
    /// ComEventInterface links this event view to IPDFEvents and to the provider class. Adding or
    /// removing a handler on the control through this interface therefore runs that provider's add
    /// and remove code.
    /// </summary>
    [ComEventInterface(typeof(IPDFEvents), typeof(IPDFEvents_EventProvider))]
    public interface IPDFEvents_Event
    {
        event IPDFEvents_OnSignFinishEventHandler OnSignFinish;
        event IPDFEvents_OnSignatureDeleteEventHandler OnSignatureDelete;
        event IPDFEvents_OnLoadUrlFinishEventHandler OnLoadUrlFinish;
        event IPDFEvents_OnUploadFinishEventHandler OnUploadFinish;
        event IPDFEvents_OnSignSilienceFinishEventHandler OnSignSilienceFinish;
        event IPDFEvents_OnBatchSealSignFinishEventHandler OnBatchSealSignFinish;
        event IPDFEvents_OnConvertFileToPdfFinishEventHandler OnConvertFileToPdfFinish;
        event IPDFEvents_OnHandSignFinishEventHandler OnHandSignFinish;
    }

    /// <summary>
    /// Each delegate's parameters copy the IPDFEvents method of the same name, so change both
    /// together.
    /// </summary>
    public delegate void IPDFEvents_OnSignFinishEventHandler(int param1, int param2);
    public delegate void IPDFEvents_OnSignatureDeleteEventHandler(int param1, int param2);
    public delegate void IPDFEvents_OnLoadUrlFinishEventHandler(int param1, int param2);
    public delegate void IPDFEvents_OnUploadFinishEventHandler(int param1, int param2);
    public delegate void IPDFEvents_OnSignSilienceFinishEventHandler(int param1, int param2);
    public delegate void IPDFEvents_OnBatchSealSignFinishEventHandler(int param1, int param2, string param3);
    public delegate void IPDFEvents_OnConvertFileToPdfFinishEventHandler(int param1, int param2);
    public delegate void IPDFEvents_OnHandSignFinishEventHandler(int param1, int param2);
}
