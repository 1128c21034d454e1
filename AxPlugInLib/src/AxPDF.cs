/*
 * Hosts a COM ActiveX control in a Windows Forms window and exposes its interface as ordinary .NET
 * members. AxHost creates the COM object from the class id given to the constructor.
 * AttachInterfaces then stores it as IPDF in the shared ocx field, and each property and method
 * checks ocx before forwarding its arguments and result unchanged. Events travel the other way:
 * CreateSink connects an AxPDFEventMulticaster to the control's IPDFEvents connection point, and
 * the internal RaiseOn methods call whatever handlers were added through the eight public events.
 * Failures while attaching or connecting are caught and dropped, so a missing control shows up
 * later as InvalidActiveXStateException and a failed connection as events that never fire.
 */
namespace AxPlugInLib{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.ComponentModel;
    using PlugInLib;
    
    
    /// <summary>
    ///Represents the ActiveX control AxPDF
    ///</summary>
    [DefaultEvent("OnSignFinish")]
    [DesignTimeVisible(true)]
    [ClsidAttribute("{eaffb28e-b6ad-4657-904d-51cd7941a3a4}")]
    public class AxPDF : AxHost {
        
        /// <summary>
        /// Typed reference to the live control, assigned only in AttachInterfaces. It stays null
        /// until that runs, and also stays null if the cast there fails. Every property and method
        /// tests it first, so an absent control is reported as InvalidActiveXStateException rather
        /// than a NullReferenceException deep in interop.
        /// </summary>
        private IPDF ocx;
        
        /// <summary>
        /// Sink object built in CreateSink with a reference to this wrapper and passed to the
        /// control's connection point. Holding it in a field keeps it reachable for as long as the
        /// connection exists.
        /// </summary>
        private AxPDFEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Handle to the connection made in CreateSink, which DetachSink disconnects. It is null if
        /// CreateSink threw before the assignment completed.
        /// </summary>
        private ConnectionPointCookie cookie;
        
        /// <summary>
        /// Backing delegate for OnSignFinish. It is null while nobody is subscribed and otherwise
        /// holds the multicast list. It is changed only by the event's compare-and-swap accessors
        /// and read by RaiseOnOnSignFinish.
        /// </summary>
        private IPDFEvents_OnSignFinishEventHandler IPDFEvents_OnSignFinishEvent;
        
        /// <summary>
        /// Backing delegate for OnSignatureDelete, null with no subscribers. It is written by the
        /// event accessors and read by RaiseOnOnSignatureDelete.
        /// </summary>
        private IPDFEvents_OnSignatureDeleteEventHandler IPDFEvents_OnSignatureDeleteEvent;
        
        /// <summary>
        /// Backing delegate for OnLoadUrlFinish, null with no subscribers. It is written by the
        /// event accessors and read by RaiseOnOnLoadUrlFinish.
        /// </summary>
        private IPDFEvents_OnLoadUrlFinishEventHandler IPDFEvents_OnLoadUrlFinishEvent;
        
        /// <summary>
        /// Backing delegate for OnUploadFinish, null with no subscribers. It is written by the
        /// event accessors and read by RaiseOnOnUploadFinish.
        /// </summary>
        private IPDFEvents_OnUploadFinishEventHandler IPDFEvents_OnUploadFinishEvent;
        
        /// <summary>
        /// Backing delegate for OnSignSilienceFinish, null with no subscribers. It is written by
        /// the event accessors and read by RaiseOnOnSignSilienceFinish.
        /// </summary>
        private IPDFEvents_OnSignSilienceFinishEventHandler IPDFEvents_OnSignSilienceFinishEvent;
        
        /// <summary>
        /// Backing delegate for OnBatchSealSignFinish, null with no subscribers. It is written by
        /// the event accessors and read by RaiseOnOnBatchSealSignFinish.
        /// </summary>
        private IPDFEvents_OnBatchSealSignFinishEventHandler IPDFEvents_OnBatchSealSignFinishEvent;
        
        /// <summary>
        /// Backing delegate for OnConvertFileToPdfFinish, null with no subscribers. It is written
        /// by the event accessors and read by RaiseOnOnConvertFileToPdfFinish.
        /// </summary>
        private IPDFEvents_OnConvertFileToPdfFinishEventHandler IPDFEvents_OnConvertFileToPdfFinishEvent;
        
        /// <summary>
        /// Backing delegate for OnHandSignFinish, null with no subscribers. It is written by the
        /// event accessors and read by RaiseOnOnHandSignFinish.
        /// </summary>
        private IPDFEvents_OnHandSignFinishEventHandler IPDFEvents_OnHandSignFinishEvent;
        
        /// <summary>
        /// Gives AxHost the control's class id, the same value as the ClsidAttribute on the class,
        /// and AxHost uses it to create the COM object. The constructor assigns no field, so ocx is
        /// still null after it returns and no member can be called until AxHost has attached the
        /// control.
        /// </summary>
        public AxPDF() : 
                base("eaffb28e-b6ad-4657-904d-51cd7941a3a4") {
        }
        
        /// <summary>
        /// Read-only pass-through of the control's LastErrorCode at dispatch id 9. Hidden
        /// serialization stops the Forms designer from writing the value into generated code,
        /// because reading it needs a live control and there is no setter to replay it.
        /// </summary>
        [DispId(9)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int LastErrorCode {
            get {
                // Guard used by each member: with no attached control the getter throws
                // InvalidActiveXStateException, naming the property and the PropertyGet kind. This
                // happens, for example, when the property is read before the control's window
                // exists.
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("LastErrorCode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Each read goes to the control; this wrapper caches nothing, so the value is
                // whatever the control reports at that moment.
                return this.ocx.LastErrorCode;
            }
        }
        
        /// <summary>
        /// Read-only pass-through at dispatch id 10, hidden from designer serialization for the
        /// same reason as LastErrorCode. The int is returned without interpretation.
        /// </summary>
        [DispId(10)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int ErrorCodeInner {
            get {
                // Same guard as the other getters; without an attached control the name
                // ErrorCodeInner appears in the exception.
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("ErrorCodeInner", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ErrorCodeInner;
            }
        }
        
        /// <summary>
        /// Read-only int at dispatch id 11, taken from the control on every read and never stored
        /// here.
        /// </summary>
        [DispId(11)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int Version {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("Version", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Version;
            }
        }
        
        /// <summary>
        /// Read-only string at dispatch id 12. A null or empty string from the control reaches the
        /// caller unchanged, so callers should handle both before using it as a path.
        /// </summary>
        [DispId(12)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string CurrentPDFPath {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("CurrentPDFPath", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The string is fetched from the control on each access; nothing in this class
                // tracks which file the control has open.
                return this.ocx.CurrentPDFPath;
            }
        }
        
        /// <summary>
        /// Read-only string at dispatch id 26 with the same pass-through behaviour and null
        /// handling as CurrentPDFPath.
        /// </summary>
        [DispId(26)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string CurrentCachePath {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("CurrentCachePath", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CurrentCachePath;
            }
        }
        
        /// <summary>
        /// Read-only int at dispatch id 52. The lower-case name matches the member on the control's
        /// interface and is kept as is; the value is returned without interpretation.
        /// </summary>
        [DispId(52)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int mergeStatus {
            get {
                if ((this.ocx == null)) {
                    throw new AxHost.InvalidActiveXStateException("mergeStatus", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.mergeStatus;
            }
        }

        /// <summary>
        /// Public event backed by IPDFEvents_OnSignFinishEvent. Handlers added here run when
        /// RaiseOnOnSignFinish is called, in the order they were added.
        /// </summary>
        public event IPDFEvents_OnSignFinishEventHandler OnSignFinish
        {
            // Adds a handler without a lock. It builds a new combined delegate from a snapshot and
            // installs it only if the field still holds that snapshot, retrying otherwise. Adding
            // null leaves the list unchanged, because Delegate.Combine returns the other operand.
            // Adding the same handler twice makes it run twice.
            add
            {
                // Snapshot of the current list; the loop below compares against it to detect a
                // concurrent change.
                IPDFEvents_OnSignFinishEventHandler eventInstance = this.IPDFEvents_OnSignFinishEvent;
                IPDFEvents_OnSignFinishEventHandler previousInstance;
                do
                {
                    previousInstance = eventInstance;
                    // Delegates are immutable, so Combine returns a new list and the snapshot
                    // other threads may be invoking is left as it was.
                    IPDFEvents_OnSignFinishEventHandler newEventInstance = (IPDFEvents_OnSignFinishEventHandler)System.Delegate.Combine(previousInstance, value);
                    // CompareExchange stores the new list only if the field still equals
                    // previousInstance, and returns what it found. For example, two threads adding
                    // A and B both read null. The first exchange stores A and returns null, so
                    // that thread exits. The second finds A instead of null, loops, combines A
                    // with B and stores A+B.
                    eventInstance = System.Threading.Interlocked.CompareExchange(ref this.IPDFEvents_OnSignFinishEvent, newEventInstance, previousInstance);
                }
                while (((object)eventInstance != (object)previousInstance));
            }
            // Removes a handler with the same compare-and-swap retry as add. Removing a handler
            // that was never added leaves the list as it was. If the handler was added more than
            // once, only its last occurrence is removed. Removing the only handler sets the field
            // to null.
            remove
            {
                IPDFEvents_OnSignFinishEventHandler eventInstance = this.IPDFEvents_OnSignFinishEvent;
                IPDFEvents_OnSignFinishEventHandler previousInstance;
                do
                {
                    previousInstance = eventInstance;
                    // Delegate.Remove returns a new list, or null when nothing remains, and never
                    // alters the snapshot.
                    IPDFEvents_OnSignFinishEventHandler newEventInstance = (IPDFEvents_OnSignFinishEventHandler)System.Delegate.Remove(previousInstance, value);
                    // Retries when another thread changed the field since the snapshot, so two
                    // removals at once cannot undo each other.
                    eventInstance = System.Threading.Interlocked.CompareExchange(ref this.IPDFEvents_OnSignFinishEvent, newEventInstance, previousInstance);
                }
                while (((object)eventInstance != (object)previousInstance));
            }
        }
        
        /// <summary>
        /// Event backed by IPDFEvents_OnSignatureDeleteEvent. Its add and remove accessors use the
        /// same lock-free compare-and-swap loop as OnSignFinish, and its handlers run from
        /// RaiseOnOnSignatureDelete.
        /// </summary>
        public event IPDFEvents_OnSignatureDeleteEventHandler OnSignatureDelete
        {
            add
            {
                IPDFEvents_OnSignatureDeleteEventHandler eventInstance = this.IPDFEvents_OnSignatureDeleteEvent;
                IPDFEvents_OnSignatureDeleteEventHandler previousInstance;
                do
                {
                    previousInstance = eventInstance;
                    // Combining onto the snapshot rather than the field keeps the later
                    // CompareExchange check meaningful; a change by another thread forces a retry.
                    IPDFEvents_OnSignatureDeleteEventHandler newEventInstance = (IPDFEvents_OnSignatureDeleteEventHandler)System.Delegate.Combine(previousInstance, value);
                    eventInstance = System.Threading.Interlocked.CompareExchange(ref this.IPDFEvents_OnSignatureDeleteEvent, newEventInstance, previousInstance);
                }
                while (((object)eventInstance != (object)previousInstance));
            }
            remove
            {
                IPDFEvents_OnSignatureDeleteEventHandler eventInstance = this.IPDFEvents_OnSignatureDeleteEvent;
                IPDFEvents_OnSignatureDeleteEventHandler previousInstance;
                do
                {
                    previousInstance = eventInstance;
                    // Removing an absent handler returns the snapshot itself, so the exchange
                    // succeeds and the loop ends after one pass.
                    IPDFEvents_OnSignatureDeleteEventHandler newEventInstance = (IPDFEvents_OnSignatureDeleteEventHandler)System.Delegate.Remove(previousInstance, value);
                    eventInstance = System.Threading.Interlocked.CompareExchange(ref this.IPDFEvents_OnSignatureDeleteEvent, newEventInstance, previousInstance);
                }
                while (((object)eventInstance != (object)previousInstance));
            }
        }
        
        /// <summary>
        /// Event backed by IPDFEvents_OnLoadUrlFinishEvent. Subscription is lock-free like the
        /// other events, and handlers run from RaiseOnOnLoadUrlFinish.
        /// </summary>
        public event IPDFEvents_OnLoadUrlFinishEventHandler OnLoadUrlFinish
        {
            add
            {
                IPDFEvents_OnLoadUrlFinishEventHandler eventInstance = this.IPDFEvents_OnLoadUrlFinishEvent;
                IPDFEvents_OnLoadUrlFinishEventHandler previousInstance;
                do
                {
                    previousInstance = eventInstance;
                    IPDFEvents_OnLoadUrlFinishEventHandler newEventInstance = (IPDFEvents_OnLoadUrlFinishEventHandler)System.Delegate.Combine(previousInstance, value);
                    // The loop ends as soon as the value CompareExchange returns matches the
                    // snapshot, meaning no other thread wrote in between.
                    eventInstance = System.Threading.Interlocked.CompareExchange(ref this.IPDFEvents_OnLoadUrlFinishEvent, newEventInstance, previousInstance);
                }
                while (((object)eventInstance != (object)previousInstance));
            }
            remove
            {
                IPDFEvents_OnLoadUrlFinishEventHandler eventInstance = this.IPDFEvents_OnLoadUrlFinishEvent;
                IPDFEvents_OnLoadUrlFinishEventHandler previousInstance;
                do
                {
                    previousInstance = eventInstance;
                    IPDFEvents_OnLoadUrlFinishEventHandler newEventInstance = (IPDFEvents_OnLoadUrlFinishEventHandler)System.Delegate.Remove(previousInstance, value);
                    // When the last handler is removed the field becomes null, and
                    // RaiseOnOnLoadUrlFinish then does nothing.
                    eventInstance = System.Threading.Interlocked.CompareExchange(ref this.IPDFEvents_OnLoadUrlFinishEvent, newEventInstance, previousInstance);
                }
                while (((object)eventInstance != (object)previousInstance));
            }
        }
        
        /// <summary>
        /// Event backed by IPDFEvents_OnUploadFinishEvent, with the same compare-and-swap
        /// subscription. Handlers run from RaiseOnOnUploadFinish.
        /// </summary>
        public event IPDFEvents_OnUploadFinishEventHandler OnUploadFinish
        {
            add
            {
                IPDFEvents_OnUploadFinishEventHandler eventInstance = this.IPDFEvents_OnUploadFinishEvent;
                IPDFEvents_OnUploadFinishEventHandler previousInstance;
                do
                {
                    previousInstance = eventInstance;
                    IPDFEvents_OnUploadFinishEventHandler newEventInstance = (IPDFEvents_OnUploadFinishEventHandler)System.Delegate.Combine(previousInstance, value);
                    // A failed exchange hands back the newer list, which becomes the next
                    // snapshot, so a retry never reads the field again separately.
                    eventInstance = System.Threading.Interlocked.CompareExchange(ref this.IPDFEvents_OnUploadFinishEvent, newEventInstance, previousInstance);
                }
                while (((object)eventInstance != (object)previousInstance));
            }
            remove
            {
                IPDFEvents_OnUploadFinishEventHandler eventInstance = this.IPDFEvents_OnUploadFinishEvent;
                IPDFEvents_OnUploadFinishEventHandler previousInstance;
                do
                {
                    previousInstance = eventInstance;
                    IPDFEvents_OnUploadFinishEventHandler newEventInstance = (IPDFEvents_OnUploadFinishEventHandler)System.Delegate.Remove(previousInstance, value);
                    eventInstance = System.Threading.Interlocked.CompareExchange(ref this.IPDFEvents_OnUploadFinishEvent, newEventInstance, previousInstance);
                }
                while (((object)eventInstance != (object)previousInstance));
            }
        }
        
        /// <summary>
        /// Event backed by IPDFEvents_OnSignSilienceFinishEvent. The event name is kept exactly as
        /// declared, because the backing field and the raise method pair with it by that spelling.
        /// </summary>
        public event IPDFEvents_OnSignSilienceFinishEventHandler OnSignSilienceFinish
        {
            add
            {
                IPDFEvents_OnSignSilienceFinishEventHandler eventInstance = this.IPDFEvents_OnSignSilienceFinishEvent;
                IPDFEvents_OnSignSilienceFinishEventHandler previousInstance;
                do
                {
                    previousInstance = eventInstance;
                    IPDFEvents_OnSignSilienceFinishEventHandler newEventInstance = (IPDFEvents_OnSignSilienceFinishEventHandler)System.Delegate.Combine(previousInstance, value);
                    // Same atomic install as the other add accessors; a lost race only causes one
                    // more pass through the loop.
                    eventInstance = System.Threading.Interlocked.CompareExchange(ref this.IPDFEvents_OnSignSilienceFinishEvent, newEventInstance, previousInstance);
                }
                while (((object)eventInstance != (object)previousInstance));
            }
            remove
            {
                IPDFEvents_OnSignSilienceFinishEventHandler eventInstance = this.IPDFEvents_OnSignSilienceFinishEvent;
                IPDFEvents_OnSignSilienceFinishEventHandler previousInstance;
                do
                {
                    previousInstance = eventInstance;
                    IPDFEvents_OnSignSilienceFinishEventHandler newEventInstance = (IPDFEvents_OnSignSilienceFinishEventHandler)System.Delegate.Remove(previousInstance, value);
                    eventInstance = System.Threading.Interlocked.CompareExchange(ref this.IPDFEvents_OnSignSilienceFinishEvent, newEventInstance, previousInstance);
                }
                while (((object)eventInstance != (object)previousInstance));
            }
        }
        
        /// <summary>
        /// Event backed by IPDFEvents_OnBatchSealSignFinishEvent, with lock-free subscription.
        /// Handlers run from RaiseOnOnBatchSealSignFinish.
        /// </summary>
        public event IPDFEvents_OnBatchSealSignFinishEventHandler OnBatchSealSignFinish
        {
            add
            {
                IPDFEvents_OnBatchSealSignFinishEventHandler eventInstance = this.IPDFEvents_OnBatchSealSignFinishEvent;
                IPDFEvents_OnBatchSealSignFinishEventHandler previousInstance;
                do
                {
                    previousInstance = eventInstance;
                    IPDFEvents_OnBatchSealSignFinishEventHandler newEventInstance = (IPDFEvents_OnBatchSealSignFinishEventHandler)System.Delegate.Combine(previousInstance, value);
                    // Same atomic install as the other add accessors; concurrent subscribers are
                    // all kept in the final list.
                    eventInstance = System.Threading.Interlocked.CompareExchange(ref this.IPDFEvents_OnBatchSealSignFinishEvent, newEventInstance, previousInstance);
                }
                while (((object)eventInstance != (object)previousInstance));
            }
            remove
            {
                IPDFEvents_OnBatchSealSignFinishEventHandler eventInstance = this.IPDFEvents_OnBatchSealSignFinishEvent;
                IPDFEvents_OnBatchSealSignFinishEventHandler previousInstance;
                do
                {
                    previousInstance = eventInstance;
                    IPDFEvents_OnBatchSealSignFinishEventHandler newEventInstance = (IPDFEvents_OnBatchSealSignFinishEventHandler)System.Delegate.Remove(previousInstance, value);
                    eventInstance = System.Threading.Interlocked.CompareExchange(ref this.IPDFEvents_OnBatchSealSignFinishEvent, newEventInstance, previousInstance);
                }
                while (((object)eventInstance != (object)previousInstance));
            }
        }
        
        /// <summary>
        /// Event backed by IPDFEvents_OnConvertFileToPdfFinishEvent, with lock-free subscription.
        /// Handlers run from RaiseOnOnConvertFileToPdfFinish.
        /// </summary>
        public event IPDFEvents_OnConvertFileToPdfFinishEventHandler OnConvertFileToPdfFinish
        {
            add
            {
                IPDFEvents_OnConvertFileToPdfFinishEventHandler eventInstance = this.IPDFEvents_OnConvertFileToPdfFinishEvent;
                IPDFEvents_OnConvertFileToPdfFinishEventHandler previousInstance;
                do
                {
                    previousInstance = eventInstance;
                    IPDFEvents_OnConvertFileToPdfFinishEventHandler newEventInstance = (IPDFEvents_OnConvertFileToPdfFinishEventHandler)System.Delegate.Combine(previousInstance, value);
                    eventInstance = System.Threading.Interlocked.CompareExchange(ref this.IPDFEvents_OnConvertFileToPdfFinishEvent, newEventInstance, previousInstance);
                }
                while (((object)eventInstance != (object)previousInstance));
            }
            remove
            {
                IPDFEvents_OnConvertFileToPdfFinishEventHandler eventInstance = this.IPDFEvents_OnConvertFileToPdfFinishEvent;
                IPDFEvents_OnConvertFileToPdfFinishEventHandler previousInstance;
                do
                {
                    previousInstance = eventInstance;
                    IPDFEvents_OnConvertFileToPdfFinishEventHandler newEventInstance = (IPDFEvents_OnConvertFileToPdfFinishEventHandler)System.Delegate.Remove(previousInstance, value);
                    // Same atomic removal as the other remove accessors; an unchanged field lets
                    // the loop exit after one pass.
                    eventInstance = System.Threading.Interlocked.CompareExchange(ref this.IPDFEvents_OnConvertFileToPdfFinishEvent, newEventInstance, previousInstance);
                }
                while (((object)eventInstance != (object)previousInstance));
            }
        }
        
        /// <summary>
        /// Event backed by IPDFEvents_OnHandSignFinishEvent, the last of the eight. It has the same
        /// lock-free subscription, and its handlers run from RaiseOnOnHandSignFinish.
        /// </summary>
        public event IPDFEvents_OnHandSignFinishEventHandler OnHandSignFinish
        {
            add
            {
                IPDFEvents_OnHandSignFinishEventHandler eventInstance = this.IPDFEvents_OnHandSignFinishEvent;
                IPDFEvents_OnHandSignFinishEventHandler previousInstance;
                do
                {
                    previousInstance = eventInstance;
                    IPDFEvents_OnHandSignFinishEventHandler newEventInstance = (IPDFEvents_OnHandSignFinishEventHandler)System.Delegate.Combine(previousInstance, value);
                    eventInstance = System.Threading.Interlocked.CompareExchange(ref this.IPDFEvents_OnHandSignFinishEvent, newEventInstance, previousInstance);
                }
                while (((object)eventInstance != (object)previousInstance));
            }
            remove
            {
                IPDFEvents_OnHandSignFinishEventHandler eventInstance = this.IPDFEvents_OnHandSignFinishEvent;
                IPDFEvents_OnHandSignFinishEventHandler previousInstance;
                do
                {
                    previousInstance = eventInstance;
                    IPDFEvents_OnHandSignFinishEventHandler newEventInstance = (IPDFEvents_OnHandSignFinishEventHandler)System.Delegate.Remove(previousInstance, value);
                    // Same atomic removal as the other remove accessors; a concurrent add or
                    // remove forces a retry on the newer list.
                    eventInstance = System.Threading.Interlocked.CompareExchange(ref this.IPDFEvents_OnHandSignFinishEvent, newEventInstance, previousInstance);
                }
                while (((object)eventInstance != (object)previousInstance));
            }
        }
        
        /// <summary>
        /// Forwards a call with no arguments and no result to the attached control.
        /// </summary>
        public virtual void ResizePlugin() {
            // Methods report MethodInvoke as the access kind where the properties report
            // PropertyGet. The exception therefore says which member was called and how, when the
            // control is not attached yet.
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ResizePlugin", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ResizePlugin();
        }
        
        /// <summary>
        /// Passes the three path strings to the control exactly as given. This wrapper does not
        /// check that the files exist or that the paths differ, and it returns the control's int
        /// without interpreting it.
        /// </summary>
        public virtual int MergePdfFiles(string bstrFile1, string bstrFile2, string bstrDstFile) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("MergePdfFiles", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.MergePdfFiles(bstrFile1, bstrFile2, bstrDstFile);
            return returnValue;
        }
        
        /// <summary>
        /// Sends a path and a keyword string and returns the control's string result unchanged. Any
        /// format in that string is defined by the control, not parsed here.
        /// </summary>
        public virtual string GetTextPos(string bstrFilePath, string bstrKeyword) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetTextPos", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.GetTextPos(bstrFilePath, bstrKeyword);
            return returnValue;
        }
        
        /// <summary>
        /// Both strings are forwarded untouched, and the int result is passed back as is.
        /// </summary>
        public virtual int AddFileWM(string pwszFile, string wmParams) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AddFileWM", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.AddFileWM(pwszFile, wmParams);
            return returnValue;
        }
        
        /// <summary>
        /// The pages string is not parsed or validated here; whatever text is given, including an
        /// empty string, reaches the control.
        /// </summary>
        public virtual void PrintFileScope(string pages) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("PrintFileScope", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.PrintFileScope(pages);
        }
        
        /// <summary>
        /// Forwards one path string and returns the control's int without interpreting it.
        /// </summary>
        public virtual int OpenWebFile(string filePath) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("OpenWebFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.OpenWebFile(filePath);
            return returnValue;
        }
        
        /// <summary>
        /// One of several members that take a single signParams string and return a string. The
        /// others are ServerSign, HandServerSign, ServerApprove, SignCSP, HandSignCSP, SignKEY,
        /// HandSignKEY and ApproveKEY. This wrapper neither builds nor parses either string.
        /// </summary>
        public virtual string ApproveCSP(string signParams) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ApproveCSP", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.ApproveCSP(signParams);
            return returnValue;
        }
        
        /// <summary>
        /// Takes the same single-string shape as ApproveCSP; the result is returned exactly as the
        /// control produced it.
        /// </summary>
        public virtual string ServerSign(string signParams) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ServerSign", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.ServerSign(signParams);
            return returnValue;
        }
        
        /// <summary>
        /// Takes the same single-string shape as ApproveCSP, with no transformation of argument or
        /// result.
        /// </summary>
        public virtual string HandServerSign(string signParams) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("HandServerSign", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.HandServerSign(signParams);
            return returnValue;
        }
        
        /// <summary>
        /// Takes the same single-string shape as ApproveCSP; the wrapper keeps no state between
        /// such calls.
        /// </summary>
        public virtual string ServerApprove(string signParams) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ServerApprove", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.ServerApprove(signParams);
            return returnValue;
        }
        
        /// <summary>
        /// Accepts any int, including zero and negative values, with no range check here, and
        /// returns the control's string for it.
        /// </summary>
        public virtual string GetErrorMsg(int errorCode) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetErrorMsg", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.GetErrorMsg(errorCode);
            return returnValue;
        }
        
        /// <summary>
        /// Forwards the path as given and returns the control's int unchanged. A relative path is
        /// not resolved by this wrapper.
        /// </summary>
        public virtual int OpenFile(string bstrFilePath) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("OpenFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.OpenFile(bstrFilePath);
            return returnValue;
        }
        
        /// <summary>
        /// Same shape as OpenFile plus a keyword string. Both reach the control unchanged.
        /// </summary>
        public virtual int OpenFileNoWords(string bstrFilePath, string bstrKeyword) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("OpenFileNoWords", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.OpenFileNoWords(bstrFilePath, bstrKeyword);
            return returnValue;
        }
        
        /// <summary>
        /// Same two-string shape as OpenFileNoWords, forwarded without checks.
        /// </summary>
        public virtual int OpenWebFileNoWords(string bstrFilePath, string bstrKeyword) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("OpenWebFileNoWords", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.OpenWebFileNoWords(bstrFilePath, bstrKeyword);
            return returnValue;
        }
        
        /// <summary>
        /// Takes the same signParams string and returns the same shape as ApproveCSP.
        /// </summary>
        public virtual string SignCSP(string signParams) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SignCSP", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.SignCSP(signParams);
            return returnValue;
        }
        
        /// <summary>
        /// Takes the same signParams string and returns the same shape as ApproveCSP.
        /// </summary>
        public virtual string HandSignCSP(string signParams) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("HandSignCSP", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.HandSignCSP(signParams);
            return returnValue;
        }
        
        /// <summary>
        /// Takes the same signParams string and returns the same shape as ApproveCSP.
        /// </summary>
        public virtual string SignKEY(string signParams) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SignKEY", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.SignKEY(signParams);
            return returnValue;
        }
        
        /// <summary>
        /// Takes the same signParams string and returns the same shape as ApproveCSP.
        /// </summary>
        public virtual string HandSignKEY(string signParams) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("HandSignKEY", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.HandSignKEY(signParams);
            return returnValue;
        }
        
        /// <summary>
        /// Takes the same signParams string and returns the same shape as ApproveCSP.
        /// </summary>
        public virtual string ApproveKEY(string signParams) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ApproveKEY", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.ApproveKEY(signParams);
            return returnValue;
        }
        
        /// <summary>
        /// Passes the account and password strings straight to the control. This class keeps no
        /// copy of either, so nothing here needs clearing afterwards.
        /// </summary>
        public virtual void SetESignAccount(string account, string password) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetESignAccount", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetESignAccount(account, password);
        }
        
        /// <summary>
        /// Forwards a path and returns the control's string. GetPdfAllSignInfo has the same
        /// signature and is forwarded the same way.
        /// </summary>
        public virtual string GetAllSignInfo(string bstrFilePath) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetAllSignInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.GetAllSignInfo(bstrFilePath);
            return returnValue;
        }
        
        /// <summary>
        /// Same two-string forwarding as SetESignAccount, with no copy kept in the wrapper.
        /// </summary>
        public virtual void SetSignAccount(string account, string password) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetSignAccount", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetSignAccount(account, password);
        }
        
        /// <summary>
        /// The segment size is not checked here, so zero or a negative value reaches the control as
        /// given. The int result is returned unchanged.
        /// </summary>
        public virtual int SOF_GetSegmentCount(string filePath, int segmentsize) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SOF_GetSegmentCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.SOF_GetSegmentCount(filePath, segmentsize);
            return returnValue;
        }
        
        /// <summary>
        /// One string parameter forwarded unchanged; the int result comes straight from the
        /// control.
        /// </summary>
        public virtual int SOF_UploadSegmentFile(string pwszUploadParam) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SOF_UploadSegmentFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.SOF_UploadSegmentFile(pwszUploadParam);
            return returnValue;
        }
        
        /// <summary>
        /// Forwards the int size with no range check and returns the control's int.
        /// </summary>
        public virtual int SOF_SetUploadLimitSize(int segmentsize) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SOF_SetUploadLimitSize", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.SOF_SetUploadLimitSize(segmentsize);
            return returnValue;
        }
        
        /// <summary>
        /// Three ints go in and the control's string comes back. The wrapper gives none of the
        /// arguments any meaning.
        /// </summary>
        public virtual string TVPluginTest(int testId, int testNo, int lVal) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("TVPluginTest", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.TVPluginTest(testId, testNo, lVal);
            return returnValue;
        }
        
        /// <summary>
        /// The callback is typed as object, so any object can be passed and interop marshals it to
        /// the control. The languageID int is forwarded as is.
        /// </summary>
        public virtual void SetCallbackFunc(object callbackFunc, int languageID) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetCallbackFunc", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetCallbackFunc(callbackFunc, languageID);
        }
        
        /// <summary>
        /// The page is an int and the coordinates are floats, unlike GotoPage, which takes a short
        /// page number. The int result is returned unchanged.
        /// </summary>
        public virtual int GotoPos(int pageNum, float posX, float posY) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GotoPos", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.GotoPos(pageNum, posX, posY);
            return returnValue;
        }
        
        /// <summary>
        /// The colour components are shorts with no clamping here, so a value such as 300 or -1
        /// reaches the control unchanged. The two flag ints and the info string are likewise
        /// forwarded as given.
        /// </summary>
        public virtual int SetSealWaterMark(int lUserFlag, int lWaterMarkType, string bstrWaterMarkInfo, short red, short green, short blue) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetSealWaterMark", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.SetSealWaterMark(lUserFlag, lWaterMarkType, bstrWaterMarkInfo, red, green, blue);
            return returnValue;
        }
        
        /// <summary>
        /// Takes an int flag and returns a string. GetCurrentPDFMergeInfo is the variant with no
        /// argument.
        /// </summary>
        public virtual string GetCurrentPDFMergeInfoEx(int nFlag) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetCurrentPDFMergeInfoEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.GetCurrentPDFMergeInfoEx(nFlag);
            return returnValue;
        }
        
        /// <summary>
        /// isCloudCert is an int rather than a bool, so any int value is passed through. The hash
        /// and certificate strings are forwarded without decoding.
        /// </summary>
        public virtual string SignPDFHashByCert(string pdfHash, string certB64, int isCloudCert) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SignPDFHashByCert", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.SignPDFHashByCert(pdfHash, certB64, isCloudCert);
            return returnValue;
        }
        
        /// <summary>
        /// Returns nothing. The path and keyword strings are forwarded exactly as given.
        /// </summary>
        public virtual void LoadPDF(string bstrFilePath, string bstrKeyWords) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("LoadPDF", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.LoadPDF(bstrFilePath, bstrKeyWords);
        }
        
        /// <summary>
        /// Same shape as LoadPDF with a URL string in place of a path. An OnLoadUrlFinish event may
        /// follow if the control raises it, and it arrives through RaiseOnOnLoadUrlFinish.
        /// </summary>
        public virtual void LoadUrlPDF(string bstrUrl, string bstrKeyWords) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("LoadUrlPDF", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.LoadUrlPDF(bstrUrl, bstrKeyWords);
        }
        
        /// <summary>
        /// Forwards the path, page, coordinates and seal index as plain ints, with no bounds checks
        /// against the document, and returns nothing.
        /// </summary>
        public virtual void Sign(string bstrPDFPath, int lPage, int lX, int lY, int lSealIdx) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("Sign", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Sign(bstrPDFPath, lPage, lX, lY, lSealIdx);
        }
        
        /// <summary>
        /// Returns a short from the control. The spelling of the name matches the interface member
        /// and must not be corrected here alone.
        /// </summary>
        public virtual short CheckPDFIsSignd(string bstrPDFPath) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("CheckPDFIsSignd", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.CheckPDFIsSignd(bstrPDFPath);
            return returnValue;
        }
        
        /// <summary>
        /// Returns the control's short for the given path, without interpretation.
        /// </summary>
        public virtual short VerifyPDF(string bstrPDFPath) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("VerifyPDF", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.VerifyPDF(bstrPDFPath);
            return returnValue;
        }
        
        /// <summary>
        /// Forwards the path and returns the control's int count unchanged.
        /// </summary>
        public virtual int CheckSealNum(string bstrPDFPath) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("CheckSealNum", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.CheckSealNum(bstrPDFPath);
            return returnValue;
        }
        
        /// <summary>
        /// Forwards the path and returns the control's int unchanged.
        /// </summary>
        public virtual int CheckPageNum(string bstrPDFPath) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("CheckPageNum", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.CheckPageNum(bstrPDFPath);
            return returnValue;
        }
        
        /// <summary>
        /// Takes no arguments and returns the control's string as is.
        /// </summary>
        public virtual string GetCurrentPDFMergeInfo() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetCurrentPDFMergeInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.GetCurrentPDFMergeInfo();
            return returnValue;
        }
        
        /// <summary>
        /// Two ints forwarded. The wrapper keeps no record of which buttons were changed.
        /// </summary>
        public virtual void DisplayToolButton(int lID, int lFlag) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("DisplayToolButton", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DisplayToolButton(lID, lFlag);
        }
        
        /// <summary>
        /// Same two-int shape as DisplayToolButton, forwarded without checks.
        /// </summary>
        public virtual void EnableToolButton(int lID, int lFlag) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("EnableToolButton", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.EnableToolButton(lID, lFlag);
        }
        
        /// <summary>
        /// Forwards one int and returns nothing.
        /// </summary>
        public virtual void ControlToolBar(int lControlType) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ControlToolBar", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ControlToolBar(lControlType);
        }
        
        /// <summary>
        /// Forwards one int option and returns nothing.
        /// </summary>
        public virtual void ControlPDF(int lOpt) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ControlPDF", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ControlPDF(lOpt);
        }
        
        /// <summary>
        /// The page number and name string are forwarded without checking that the page exists.
        /// </summary>
        public virtual void AddBookmark(int lPage, string bstrFavName) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AddBookmark", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddBookmark(lPage, bstrFavName);
        }
        
        /// <summary>
        /// Forwards the name as given; lookup, if any, happens in the control.
        /// </summary>
        public virtual void GotoBookmark(string bstrFavName) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GotoBookmark", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.GotoBookmark(bstrFavName);
        }
        
        /// <summary>
        /// Forwards one int flag and returns nothing.
        /// </summary>
        public virtual void DisplayBookmark(int lFlag) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("DisplayBookmark", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DisplayBookmark(lFlag);
        }
        
        /// <summary>
        /// The context parameter is typed object and is marshalled by interop as given; the wrapper
        /// does not inspect it.
        /// </summary>
        public virtual void SearchText(string bstrPDF, object pdispContext) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SearchText", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SearchText(bstrPDF, pdispContext);
        }
        
        /// <summary>
        /// The merge-info string goes to the control unchanged. This wrapper imposes no order among
        /// AddPDFMergeInfo, SetPDFile, RunMerge and ClearMergeInfo.
        /// </summary>
        public virtual void AddPDFMergeInfo(string bstrMergeInfo) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AddPDFMergeInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddPDFMergeInfo(bstrMergeInfo);
        }
        
        /// <summary>
        /// Three strings forwarded, one of them a password. None is stored in this class.
        /// </summary>
        public virtual void SetPDFile(string bstrIn, string bstrPwd, string bstrOut) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetPDFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPDFile(bstrIn, bstrPwd, bstrOut);
        }
        
        /// <summary>
        /// No arguments and no result; the call is forwarded as soon as a control is attached.
        /// </summary>
        public virtual void RunMerge() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("RunMerge", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RunMerge();
        }
        
        /// <summary>
        /// No arguments and no result, forwarded like RunMerge.
        /// </summary>
        public virtual void ClearMergeInfo() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ClearMergeInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ClearMergeInfo();
        }
        
        /// <summary>
        /// The file list is one string and is not split or parsed here. The four ints follow it
        /// unchanged.
        /// </summary>
        public virtual void BatchSign(string bstrFileList, int lSealIdx, int lPageNum, int lSignX, int lSignY) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("BatchSign", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.BatchSign(bstrFileList, lSealIdx, lPageNum, lSignX, lSignY);
        }
        
        /// <summary>
        /// Forwards the path, message text and three ints, and returns the control's int unchanged.
        /// </summary>
        public virtual int AddQRCode(string bstrPDFPath, string message, int lPage, int lX, int lY) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AddQRCode", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.AddQRCode(bstrPDFPath, message, lPage, lX, lY);
            return returnValue;
        }
        
        /// <summary>
        /// Eight arguments, including a password string, are forwarded in order. The wrapper
        /// returns nothing and does not keep the password.
        /// </summary>
        public virtual void SilenceSign(string bstrFilePath, string pfxFilePath, string password, string imagePath, int lPage, int lX, int lY, int width) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SilenceSign", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SilenceSign(bstrFilePath, pfxFilePath, password, imagePath, lPage, lX, lY, width);
        }
        
        /// <summary>
        /// Returns the control's short without interpretation.
        /// </summary>
        public virtual short SavePdfFile() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SavePdfFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.SavePdfFile();
            return returnValue;
        }
        
        /// <summary>
        /// The port is an int with no range check here, so a value such as 70000 is still passed
        /// on.
        /// </summary>
        public virtual void SetRemoteServer(string serverHost, int serverPort) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetRemoteServer", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetRemoteServer(serverHost, serverPort);
        }
        
        /// <summary>
        /// Returns a short. A page beyond 32767 therefore could not be represented by this
        /// signature.
        /// </summary>
        public virtual short GetCurrentPageNum() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetCurrentPageNum", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short returnValue = this.ocx.GetCurrentPageNum();
            return returnValue;
        }
        
        /// <summary>
        /// Takes a short page number, so an int page must be cast by the caller. The int result is
        /// returned as is.
        /// </summary>
        public virtual int GotoPage(short pageNum) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GotoPage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.GotoPage(pageNum);
            return returnValue;
        }
        
        /// <summary>
        /// No arguments and no result, forwarded to the control.
        /// </summary>
        public virtual void CloseCurrentDoc() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("CloseCurrentDoc", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CloseCurrentDoc();
        }
        
        /// <summary>
        /// Forwards one content string unchanged.
        /// </summary>
        public virtual void SignMu(string bstrContent) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SignMu", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SignMu(bstrContent);
        }
        
        /// <summary>
        /// Three strings are forwarded. An OnUploadFinish event may arrive later through
        /// RaiseOnOnUploadFinish if the control raises it.
        /// </summary>
        public virtual void uploadSignedFile(string uploadUrl, string uploadFilePath, string uploadParameters) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("uploadSignedFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.uploadSignedFile(uploadUrl, uploadFilePath, uploadParameters);
        }
        
        /// <summary>
        /// Forwards one string. The related OnBatchSealSignFinish event, if raised by the control,
        /// reaches subscribers through RaiseOnOnBatchSealSignFinish.
        /// </summary>
        public virtual void BatchSealSign(string pwszFileContents) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("BatchSealSign", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.BatchSealSign(pwszFileContents);
        }
        
        /// <summary>
        /// Forwards the path, keyword and int index with no check that the keyword occurs or that
        /// the index is in range.
        /// </summary>
        public virtual void KeyWordSign(string bstrPDFPath, string bstrKeyword, int lIndex) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("KeyWordSign", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.KeyWordSign(bstrPDFPath, bstrKeyword, lIndex);
        }
        
        /// <summary>
        /// Five strings are forwarded as given. This wrapper does not join or validate the URLs.
        /// </summary>
        public virtual void AddMuFile(string bstrDownURL, string bstrCoordinate, string bstrParameters, string bstrUpURL, string bstrFileId) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AddMuFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddMuFile(bstrDownURL, bstrCoordinate, bstrParameters, bstrUpURL, bstrFileId);
        }
        
        /// <summary>
        /// No arguments and no result, forwarded to the control.
        /// </summary>
        public virtual void RunSignMu() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("RunSignMu", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RunSignMu();
        }
        
        /// <summary>
        /// No arguments and no result, forwarded to the control.
        /// </summary>
        public virtual void ClearSignMu() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ClearSignMu", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ClearSignMu();
        }
        
        /// <summary>
        /// Forwards source and destination paths and returns nothing.
        /// </summary>
        public virtual void ConverWordFileToPdf(string bstrSourceFile, string bstrDestFile) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ConverWordFileToPdf", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ConverWordFileToPdf(bstrSourceFile, bstrDestFile);
        }
        
        /// <summary>
        /// Same two paths as ConverWordFileToPdf, but the control's int result is returned.
        /// </summary>
        public virtual int ConvertWordFileToPdfSlicence(string bstrSourcePath, string bstrDestPath) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ConvertWordFileToPdfSlicence", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.ConvertWordFileToPdfSlicence(bstrSourcePath, bstrDestPath);
            return returnValue;
        }
        
        /// <summary>
        /// Same arguments as KeyWordSign, but it returns the control's int.
        /// </summary>
        public virtual int KeywordSignSlicence(string bstrPDFPath, string bstrKeyword, int lIndex) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("KeywordSignSlicence", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.KeywordSignSlicence(bstrPDFPath, bstrKeyword, lIndex);
            return returnValue;
        }
        
        /// <summary>
        /// Host string and int port forwarded with no validation, as in SetRemoteServer.
        /// </summary>
        public virtual void SetSlaveServer(string slaveHost, int slavePort) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetSlaveServer", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetSlaveServer(slaveHost, slavePort);
        }
        
        /// <summary>
        /// Forwards a single path and returns nothing.
        /// </summary>
        public virtual void LoadPDFNoKeywords(string bstrFilePath) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("LoadPDFNoKeywords", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.LoadPDFNoKeywords(bstrFilePath);
        }
        
        /// <summary>
        /// Two paths forwarded; unlike SetPDFile, no password argument is passed.
        /// </summary>
        public virtual void SetPdfFileNoPass(string bstrIn, string bstrOut) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetPdfFileNoPass", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPdfFileNoPass(bstrIn, bstrOut);
        }
        
        /// <summary>
        /// No arguments and no result, forwarded to the control.
        /// </summary>
        public virtual void RunMergePdf() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("RunMergePdf", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RunMergePdf();
        }
        
        /// <summary>
        /// Three strings forwarded, and the control's int is returned unchanged.
        /// </summary>
        public virtual int RunMergePdfFile(string bstrFileSource, string bstrFileDest, string bstrMergeInfo) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("RunMergePdfFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.RunMergePdfFile(bstrFileSource, bstrFileDest, bstrMergeInfo);
            return returnValue;
        }
        
        /// <summary>
        /// Same shape as ConverWordFileToPdf, forwarded to a different control member.
        /// </summary>
        public virtual void ConverWordFileToPdfByPlugin(string bstrSourceFile, string bstrDestFile) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ConverWordFileToPdfByPlugin", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ConverWordFileToPdfByPlugin(bstrSourceFile, bstrDestFile);
        }
        
        /// <summary>
        /// Same shape as ConvertWordFileToPdfSlicence, with the int result returned.
        /// </summary>
        public virtual int ConverWordFileToPdfByPluginSlicence(string bstrSourcePath, string bstrDestPath) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ConverWordFileToPdfByPluginSlicence", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.ConverWordFileToPdfByPluginSlicence(bstrSourcePath, bstrDestPath);
            return returnValue;
        }
        
        /// <summary>
        /// Same signature and forwarding as GetAllSignInfo.
        /// </summary>
        public virtual string GetPdfAllSignInfo(string bstrFilePath) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetPdfAllSignInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string returnValue = this.ocx.GetPdfAllSignInfo(bstrFilePath);
            return returnValue;
        }
        
        /// <summary>
        /// Same argument list as Sign, forwarded to HandSign. An OnHandSignFinish event may follow
        /// through RaiseOnOnHandSignFinish if the control raises it.
        /// </summary>
        public virtual void HandSign(string bstrPDFPath, int lPage, int lX, int lY, int lSealIdx) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("HandSign", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.HandSign(bstrPDFPath, lPage, lX, lY, lSealIdx);
        }
        
        /// <summary>
        /// The window handle parameter is a plain int, not IntPtr, and is forwarded as given.
        /// </summary>
        public virtual void ShowPlugin(int lHWnd) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ShowPlugin", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ShowPlugin(lHWnd);
        }
        
        /// <summary>
        /// Same two-int shape as DisplayToolButton.
        /// </summary>
        public virtual void DisplayPopupButton(int lID, int lFlag) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("DisplayPopupButton", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DisplayPopupButton(lID, lFlag);
        }
        
        /// <summary>
        /// Three strings forwarded, and the int result is returned unchanged. Page and type are
        /// strings here, not ints.
        /// </summary>
        public virtual int GetSealNum(string bstrPDFPath, string bstrPage, string bstrSealType) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GetSealNum", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.GetSealNum(bstrPDFPath, bstrPage, bstrSealType);
            return returnValue;
        }
        
        /// <summary>
        /// The stream is typed object and marshalled by interop; the wrapper neither reads nor
        /// disposes it.
        /// </summary>
        public virtual void XSOpenFromStream(object fileStream) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("XSOpenFromStream", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.XSOpenFromStream(fileStream);
        }
        
        /// <summary>
        /// Returns whatever object the control hands back, so the caller must cast it. A null
        /// result is passed through.
        /// </summary>
        public virtual object XSSaveAsStream() {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("XSSaveAsStream", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object returnValue = this.ocx.XSSaveAsStream();
            return returnValue;
        }
        
        /// <summary>
        /// Six arguments, including a password string, are forwarded in order with no checks.
        /// </summary>
        public virtual void MutiSignBySealType(string bstrPDFPath, string bstrPage, int lX, int lY, int lType, string bstrPwd) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("MutiSignBySealType", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.MutiSignBySealType(bstrPDFPath, bstrPage, lX, lY, lType, bstrPwd);
        }
        
        /// <summary>
        /// Forwards two ints and returns nothing; the parameter name is kept as declared.
        /// </summary>
        public virtual void DisplaySignImg(int lTpye, int lFlag) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("DisplaySignImg", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DisplaySignImg(lTpye, lFlag);
        }
        
        /// <summary>
        /// Forwards one int flag; PrintFileScope is the variant that takes a pages string.
        /// </summary>
        public virtual void PrintFile(int lFlag) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("PrintFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.PrintFile(lFlag);
        }
        
        /// <summary>
        /// Same shape as MutiSignBySealType, except an image path and width replace the type and
        /// password.
        /// </summary>
        public virtual void MutiSignBySealImg(string bstrPDFPath, string bstrPage, int lX, int lY, string bstrImgpath, int lSealWidth) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("MutiSignBySealImg", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.MutiSignBySealImg(bstrPDFPath, bstrPage, lX, lY, bstrImgpath, lSealWidth);
        }
        
        /// <summary>
        /// Three strings forwarded, with the control's int returned unchanged.
        /// </summary>
        public virtual int VerifyPDFBySealType(string bstrPDFPath, string bstrPage, string bstrType) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("VerifyPDFBySealType", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.VerifyPDFBySealType(bstrPDFPath, bstrPage, bstrType);
            return returnValue;
        }
        
        /// <summary>
        /// Forwards the PIN string as given and returns the control's int.
        /// </summary>
        public virtual int VerifySensePin(string bstrPwd) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("VerifySensePin", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.VerifySensePin(bstrPwd);
            return returnValue;
        }
        
        /// <summary>
        /// Forwards one int flag and returns nothing.
        /// </summary>
        public virtual void SetProjectFlag(int lFlag) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetProjectFlag", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetProjectFlag(lFlag);
        }
        
        /// <summary>
        /// The zoom int is not range-checked here, so zero or negative values reach the control.
        /// </summary>
        public virtual void SetFileZoom(int lZoom) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetFileZoom", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetFileZoom(lZoom);
        }
        
        /// <summary>
        /// The font size is a float here, while TextSign takes an int, so only this member accepts
        /// fractional sizes. The remaining arguments are forwarded in order.
        /// </summary>
        public virtual void LoadTextToFile(string bstrPDFPath, string bstrTextPath, string bstrKeyword, float fFontSize, int signFlag) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("LoadTextToFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.LoadTextToFile(bstrPDFPath, bstrTextPath, bstrKeyword, fFontSize, signFlag);
        }
        
        /// <summary>
        /// Forwards one int flag and returns nothing.
        /// </summary>
        public virtual void SetTransparent(int lFlag) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetTransparent", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetTransparent(lFlag);
        }
        
        /// <summary>
        /// Five arguments forwarded in order; the identity string is not validated by this wrapper.
        /// </summary>
        public virtual void HandSignServer(string bstrFilePath, int lPage, int lX, int lY, string bstrIdNumber) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("HandSignServer", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.HandSignServer(bstrFilePath, lPage, lX, lY, bstrIdNumber);
        }
        
        /// <summary>
        /// Four strings forwarded, and the control's int is returned unchanged.
        /// </summary>
        public virtual int UpLoadPdfFile(string uploadUrl, string uploadFilePath, string uploadParameters, string myfile) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("UpLoadPdfFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.UpLoadPdfFile(uploadUrl, uploadFilePath, uploadParameters, myfile);
            return returnValue;
        }
        
        /// <summary>
        /// Same arguments as KeyWordSign, forwarded to a different control member.
        /// </summary>
        public virtual void PMKeywordSign(string bstrPDFPath, string bstrKeyword, int lIndex) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("PMKeywordSign", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.PMKeywordSign(bstrPDFPath, bstrKeyword, lIndex);
        }
        
        /// <summary>
        /// Same arguments as KeyWordSign, forwarded to a different control member.
        /// </summary>
        public virtual void KeywordDownSign(string bstrPDFPath, string bstrKeyword, int lIndex) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("KeywordDownSign", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.KeywordDownSign(bstrPDFPath, bstrKeyword, lIndex);
        }
        
        /// <summary>
        /// Path plus three ints forwarded; nothing is returned.
        /// </summary>
        public virtual void AddWaterMark(string bstrPDFPath, int lX, int lY, int lFontSize) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("AddWaterMark", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddWaterMark(bstrPDFPath, lX, lY, lFontSize);
        }
        
        /// <summary>
        /// Two paths forwarded, and the control's int is returned unchanged.
        /// </summary>
        public virtual int ConverTifFileToPdf(string bstrSourceFile, string bstrDestFile) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("ConverTifFileToPdf", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.ConverTifFileToPdf(bstrSourceFile, bstrDestFile);
            return returnValue;
        }
        
        /// <summary>
        /// Same placement arguments as Sign plus account and password strings, none of which is
        /// kept here.
        /// </summary>
        public virtual void CloudSign(string bstrPDFPath, int lPage, int lX, int lY, int lSealIdx, string bstrAccount, string bstrPassword) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("CloudSign", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CloudSign(bstrPDFPath, lPage, lX, lY, lSealIdx, bstrAccount, bstrPassword);
        }
        
        /// <summary>
        /// Same shape as LoadPDF, forwarded to a separate control member.
        /// </summary>
        public virtual void LoadPDFSingle(string bstrFilePath, string bstrKeyWords) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("LoadPDFSingle", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.LoadPDFSingle(bstrFilePath, bstrKeyWords);
        }
        
        /// <summary>
        /// Seven arguments forwarded in order. The font size is an int here, so any fraction must
        /// be dropped by the caller before the call.
        /// </summary>
        public virtual void TextSign(string bstrPDFPath, string bstrText, string bstrKeyword, int fFontSize, int lKeyX, int lKeyY, int signFlag) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("TextSign", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.TextSign(bstrPDFPath, bstrText, bstrKeyword, fFontSize, lKeyX, lKeyY, signFlag);
        }
        
        /// <summary>
        /// Forwards the text and an int flag and returns the control's int.
        /// </summary>
        public virtual int GotoText(string bstrText, int lFlag) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("GotoText", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.GotoText(bstrText, lFlag);
            return returnValue;
        }
        
        /// <summary>
        /// Keyword-based counterpart of CloudSign: shift offsets and a type replace page and seal
        /// index, and the account and password are forwarded unchanged.
        /// </summary>
        public virtual void CloudSignByKeyword(string bstrPDFPath, string bstrKeyword, int lShiftX, int lShiftY, int lType, string bstrAccount, string bstrPassword) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("CloudSignByKeyword", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CloudSignByKeyword(bstrPDFPath, bstrKeyword, lShiftX, lShiftY, lType, bstrAccount, bstrPassword);
        }
        
        /// <summary>
        /// Same as CloudSignByKeyword but with a single password string instead of account and
        /// password.
        /// </summary>
        public virtual void SignByKeyword(string bstrPDFPath, string bstrKeyword, int lShiftX, int lShiftY, int lType, string bstrPwd) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SignByKeyword", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SignByKeyword(bstrPDFPath, bstrKeyword, lShiftX, lShiftY, lType, bstrPwd);
        }
        
        /// <summary>
        /// Forwards one int flag; ControlToolBar and DisplayToolButton are separate members.
        /// </summary>
        public virtual void DisplayToolBar(int displayFlag) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("DisplayToolBar", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DisplayToolBar(displayFlag);
        }
        
        /// <summary>
        /// Forwards one int flag and returns nothing.
        /// </summary>
        public virtual void SetScrollFlag(int lFlag) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetScrollFlag", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetScrollFlag(lFlag);
        }
        
        /// <summary>
        /// Forwards the text unchanged; an empty string is passed on as is.
        /// </summary>
        public virtual void SetOpinionText(string bstrOpinionText) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("SetOpinionText", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetOpinionText(bstrOpinionText);
        }
        
        /// <summary>
        /// Same placement arguments as Sign plus an issuer string, forwarded in order.
        /// </summary>
        public virtual void BackSignCSP(string bstrPDFPath, int lPage, int lX, int lY, int lSealIdx, string bstrIssuer) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("BackSignCSP", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.BackSignCSP(bstrPDFPath, lPage, lX, lY, lSealIdx, bstrIssuer);
        }
        
        /// <summary>
        /// Forwards a content string and an issuer string; the content is not parsed here.
        /// </summary>
        public virtual void BackMutiSignCSPBatch(string bstrContent, string bstrIssuer) {
            if ((this.ocx == null)) {
                throw new AxHost.InvalidActiveXStateException("BackMutiSignCSPBatch", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.BackMutiSignCSPBatch(bstrContent, bstrIssuer);
        }
        
        /// <summary>
        /// AxHost calls this to connect the event sink. It relies on ocx already being set by
        /// AttachInterfaces, because the connection point is looked up on that object.
        /// </summary>
        protected override void CreateSink() {
            try {
                // The multicaster gets this wrapper so that incoming events can be routed to the
                // RaiseOn methods below.
                this.eventMulticaster = new AxPDFEventMulticaster(this);
                // Connects the sink to the control's IPDFEvents connection point and keeps the
                // cookie for DetachSink. If this throws, the catch below swallows it and none of
                // the eight events will fire.
                this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(PlugInLib.IPDFEvents));
            }
            catch (Exception ) {
            }
        }
        
        /// <summary>
        /// AxHost calls this to break the event connection. Any exception, including one from a
        /// cookie left null by a failed CreateSink, is caught and dropped.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (Exception ) {
            }
        }
        
        /// <summary>
        /// AxHost calls this once the COM object exists, and it is the only place ocx is assigned.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                // The cast throws if the object does not implement IPDF. The catch then leaves ocx
                // null, so later calls fail with InvalidActiveXStateException instead.
                this.ocx = ((PlugInLib.IPDF)(this.GetOcx()));
            }
            catch (Exception ) {
            }
        }
        

        /// <summary>
        /// Invokes the OnSignFinish subscribers with the sender and event object it receives. With
        /// none subscribed it does nothing.
        /// </summary>
        internal void RaiseOnOnSignFinish(object sender, IPDFEvents_OnSignFinishEvent e)
        {
            // A null field means no subscribers, and invoking null would throw, so the call is
            // skipped.
            if ((this.IPDFEvents_OnSignFinishEvent != null))
            {
                // Handlers run in the order they were added. If one throws, the exception
                // propagates to the caller and later handlers do not run.
                this.IPDFEvents_OnSignFinishEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Same dispatch as RaiseOnOnSignFinish, for OnSignatureDelete subscribers.
        /// </summary>
        internal void RaiseOnOnSignatureDelete(object sender, IPDFEvents_OnSignatureDeleteEvent e)
        {
            if ((this.IPDFEvents_OnSignatureDeleteEvent != null))
            {
                this.IPDFEvents_OnSignatureDeleteEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Same dispatch as RaiseOnOnSignFinish, for OnLoadUrlFinish subscribers.
        /// </summary>
        internal void RaiseOnOnLoadUrlFinish(object sender, IPDFEvents_OnLoadUrlFinishEvent e)
        {
            if ((this.IPDFEvents_OnLoadUrlFinishEvent != null))
            {
                this.IPDFEvents_OnLoadUrlFinishEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Same dispatch as RaiseOnOnSignFinish, for OnUploadFinish subscribers.
        /// </summary>
        internal void RaiseOnOnUploadFinish(object sender, IPDFEvents_OnUploadFinishEvent e)
        {
            if ((this.IPDFEvents_OnUploadFinishEvent != null))
            {
                this.IPDFEvents_OnUploadFinishEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Same dispatch as RaiseOnOnSignFinish, for OnSignSilienceFinish subscribers.
        /// </summary>
        internal void RaiseOnOnSignSilienceFinish(object sender, IPDFEvents_OnSignSilienceFinishEvent e)
        {
            if ((this.IPDFEvents_OnSignSilienceFinishEvent != null))
            {
                this.IPDFEvents_OnSignSilienceFinishEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Same dispatch as RaiseOnOnSignFinish, for OnBatchSealSignFinish subscribers.
        /// </summary>
        internal void RaiseOnOnBatchSealSignFinish(object sender, IPDFEvents_OnBatchSealSignFinishEvent e)
        {
            if ((this.IPDFEvents_OnBatchSealSignFinishEvent != null))
            {
                this.IPDFEvents_OnBatchSealSignFinishEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Same dispatch as RaiseOnOnSignFinish, for OnConvertFileToPdfFinish subscribers.
        /// </summary>
        internal void RaiseOnOnConvertFileToPdfFinish(object sender, IPDFEvents_OnConvertFileToPdfFinishEvent e)
        {
            if ((this.IPDFEvents_OnConvertFileToPdfFinishEvent != null))
            {
                this.IPDFEvents_OnConvertFileToPdfFinishEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Same dispatch as RaiseOnOnSignFinish, for OnHandSignFinish subscribers.
        /// </summary>
        internal void RaiseOnOnHandSignFinish(object sender, IPDFEvents_OnHandSignFinishEvent e)
        {
            if ((this.IPDFEvents_OnHandSignFinishEvent != null))
            {
                this.IPDFEvents_OnHandSignFinishEvent(sender, e);
            }
        }
    }
}
