// The event classes, handlers and event sink of the AxPDF wrapper: the sink receives the control's
// events and raises them on the wrapper.
namespace AxPlugInLib
{
    /// <summary>
    /// Carries the two integers of the control's OnSignFinish callback in public fields, in the
    /// order received, and does not derive from EventArgs.
    /// </summary>
    public class IPDFEvents_OnSignFinishEvent
    {
        public int param1;
        public int param2;

        public IPDFEvents_OnSignFinishEvent(int param1, int param2)
        {
            this.param1 = param1;
            this.param2 = param2;
        }
    }

    /// <summary>
    /// Handlers receive the AxPDF wrapper as sender, because the sink passes its parent rather than
    /// itself.
    /// </summary>
    public delegate void IPDFEvents_OnSignFinishEventHandler(object sender, IPDFEvents_OnSignFinishEvent e);

    public class IPDFEvents_OnSignatureDeleteEvent
    {
        public int param1;
        public int param2;

        public IPDFEvents_OnSignatureDeleteEvent(int param1, int param2)
        {
            this.param1 = param1;
            this.param2 = param2;
        }
    }

    public delegate void IPDFEvents_OnSignatureDeleteEventHandler(object sender, IPDFEvents_OnSignatureDeleteEvent e);

    public class IPDFEvents_OnLoadUrlFinishEvent
    {
        public int param1;
        public int param2;

        public IPDFEvents_OnLoadUrlFinishEvent(int param1, int param2)
        {
            this.param1 = param1;
            this.param2 = param2;
        }
    }

    public delegate void IPDFEvents_OnLoadUrlFinishEventHandler(object sender, IPDFEvents_OnLoadUrlFinishEvent e);

    public class IPDFEvents_OnUploadFinishEvent
    {
        public int param1;
        public int param2;

        public IPDFEvents_OnUploadFinishEvent(int param1, int param2)
        {
            this.param1 = param1;
            this.param2 = param2;
        }
    }

    public delegate void IPDFEvents_OnUploadFinishEventHandler(object sender, IPDFEvents_OnUploadFinishEvent e);

    public class IPDFEvents_OnSignSilienceFinishEvent
    {
        public int param1;
        public int param2;

        public IPDFEvents_OnSignSilienceFinishEvent(int param1, int param2)
        {
            this.param1 = param1;
            this.param2 = param2;
        }
    }

    public delegate void IPDFEvents_OnSignSilienceFinishEventHandler(object sender, IPDFEvents_OnSignSilienceFinishEvent e);

    /// <summary>
    /// The only event type here with a third, string field; the sink copies all three arguments
    /// into it unchanged.
    /// </summary>
    public class IPDFEvents_OnBatchSealSignFinishEvent
    {
        public int param1;
        public int param2;
        public string param3;

        public IPDFEvents_OnBatchSealSignFinishEvent(int param1, int param2, string param3)
        {
            this.param1 = param1;
            this.param2 = param2;
            this.param3 = param3;
        }
    }

    /// <summary>
    /// Pairs with OnBatchSealSignFinish, the sink's only three-argument callback.
    /// </summary>
    public delegate void IPDFEvents_OnBatchSealSignFinishEventHandler(object sender, IPDFEvents_OnBatchSealSignFinishEvent e);

    public class IPDFEvents_OnConvertFileToPdfFinishEvent
    {
        public int param1;
        public int param2;

        public IPDFEvents_OnConvertFileToPdfFinishEvent(int param1, int param2)
        {
            this.param1 = param1;
            this.param2 = param2;
        }
    }

    public delegate void IPDFEvents_OnConvertFileToPdfFinishEventHandler(object sender, IPDFEvents_OnConvertFileToPdfFinishEvent e);

    public class IPDFEvents_OnHandSignFinishEvent
    {
        public int param1;
        public int param2;

        public IPDFEvents_OnHandSignFinishEvent(int param1, int param2)
        {
            this.param1 = param1;
            this.param2 = param2;
        }
    }

    public delegate void IPDFEvents_OnHandSignFinishEventHandler(object sender, IPDFEvents_OnHandSignFinishEvent e);

    /// <summary>
    /// Implements the control's IPDFEvents interface. Each callback builds a fresh event object
    /// from its arguments and hands it, with the parent as sender, to the parent's matching
    /// RaiseOnOn method, so handlers never share one instance. The sink keeps no state beyond the
    /// parent.
    /// </summary>
    public class AxPDFEventMulticaster : PlugInLib.IPDFEvents
    {
        /// <summary>
        /// Set once by the constructor. A null parent makes every callback throw
        /// NullReferenceException when the control fires.
        /// </summary>
        private AxPDF parent;

        public AxPDFEventMulticaster(AxPDF parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// The method is virtual, so a subclass can change how a callback is forwarded. Its name
        /// must match the IPDFEvents member for the implicit implementation to hold.
        /// </summary>
        public virtual void OnSignFinish(int param1, int param2)
        {
            this.parent.RaiseOnOnSignFinish(this.parent, new IPDFEvents_OnSignFinishEvent(param1, param2));
        }

        public virtual void OnSignatureDelete(int param1, int param2)
        {
            this.parent.RaiseOnOnSignatureDelete(this.parent, new IPDFEvents_OnSignatureDeleteEvent(param1, param2));
        }

        public virtual void OnLoadUrlFinish(int param1, int param2)
        {
            this.parent.RaiseOnOnLoadUrlFinish(this.parent, new IPDFEvents_OnLoadUrlFinishEvent(param1, param2));
        }

        public virtual void OnUploadFinish(int param1, int param2)
        {
            this.parent.RaiseOnOnUploadFinish(this.parent, new IPDFEvents_OnUploadFinishEvent(param1, param2));
        }

        /// <summary>
        /// The name must stay exactly as the interface spells it; a corrected spelling would no
        /// longer implement IPDFEvents.OnSignSilienceFinish.
        /// </summary>
        public virtual void OnSignSilienceFinish(int param1, int param2)
        {
            this.parent.RaiseOnOnSignSilienceFinish(this.parent, new IPDFEvents_OnSignSilienceFinishEvent(param1, param2));
        }

        /// <summary>
        /// The string argument is passed through as received, including null.
        /// </summary>
        public virtual void OnBatchSealSignFinish(int param1, int param2, string param3)
        {
            this.parent.RaiseOnOnBatchSealSignFinish(this.parent, new IPDFEvents_OnBatchSealSignFinishEvent(param1, param2, param3));
        }

        public virtual void OnConvertFileToPdfFinish(int param1, int param2)
        {
            this.parent.RaiseOnOnConvertFileToPdfFinish(this.parent, new IPDFEvents_OnConvertFileToPdfFinishEvent(param1, param2));
        }

        public virtual void OnHandSignFinish(int param1, int param2)
        {
            // Forwards the last callback in the same way as the others: new event object, parent
            // as sender.
            this.parent.RaiseOnOnHandSignFinish(this.parent, new IPDFEvents_OnHandSignFinishEvent(param1, param2));
        }
    }
}
