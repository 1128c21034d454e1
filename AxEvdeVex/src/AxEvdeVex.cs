/*
 * Wraps a COM PDF viewing and signing control so a Windows Forms host can use it like an ordinary
 * control, through the AxHost base class. AxHost creates the control from the class id given to
 * the constructor, then calls AttachInterfaces to store the control's interface in the ocx field
 * and CreateSink to connect an AxBRITETORPdfOcxEventMulticaster to the control's event source.
 * Every public method checks that ocx is set and then forwards its arguments unchanged in one
 * call, returning the control's result as is. Events travel the other way: the control calls the
 * multicaster, the multicaster calls the internal Raise methods, and those invoke the delegates
 * stored by the add and remove accessors.
 */
#pragma warning restore 1591

namespace AxEvdeVex {
    
    
    /// <summary>
    /// Pdf文档操作
    /// </summary>
    [System.ComponentModel.DefaultEvent("AfterSignPdf")]
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{7575caa1-472b-41b3-b1be-1dee0ac29b05}")]
    public class AxBRITETORPdfOcx : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Interface to the hosted control. It stays null until AttachInterfaces succeeds, and
        /// every wrapper method throws InvalidActiveXStateException while it is null.
        /// </summary>
        private EvdeVex._DHNCAPdfOcx ocx;
        
        /// <summary>
        /// Event sink created in CreateSink and handed to the connection point. It holds a back
        /// reference to this wrapper so that it can raise this wrapper's events.
        /// </summary>
        private AxBRITETORPdfOcxEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Connection between the control's event source and eventMulticaster. It is set in
        /// CreateSink and disconnected in DetachSink, and it stays null if CreateSink failed.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// Backing delegate for AfterSignPdf, changed only through the lock-free add and remove
        /// accessors. It is null while nothing is subscribed.
        /// </summary>
        private System.EventHandler onAfterSignPdfEvent;
        
        /// <summary>
        /// Backing delegate for AfterSavePdf, handled by the same compare-and-swap accessors as
        /// AfterSignPdf.
        /// </summary>
        private System.EventHandler onAfterSavePdfEvent;
        
        /// <summary>
        /// Backing delegate for AfterDeleteSignature, with the same null-when-empty rule as the
        /// other event fields.
        /// </summary>
        private System.EventHandler onAfterDeleteSignatureEvent;
        
        /// <summary>
        /// Backing delegate for AfterLoadOcx, raised when the multicaster's AfterLoadOcx is called
        /// by the control.
        /// </summary>
        private System.EventHandler onAfterLoadOcxEvent;
        
        /// <summary>
        /// Passes the class id string to AxHost, which uses it to create the COM control, so the
        /// string must match the ClsidAttribute on this class.
        /// </summary>
        public AxBRITETORPdfOcx() : 
                base("7575caa1-472b-41b3-b1be-1dee0ac29b05") {
            // Registers AboutBox as the base class's about-box callback. The about box therefore
            // still goes through the ocx null check below.
            SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(this.AboutBox));
        }
        
        /// <summary>
        /// 签章结束后的事件,当签章完成后出发该事件
        /// </summary>
        public event System.EventHandler AfterSignPdf {
            // Adds a handler without a lock: it builds a new combined delegate from a snapshot and
            // publishes it only if the field still holds that snapshot. If another thread changed
            // the field first, it retries with the newer value, so no concurrent subscription is
            // lost.
            add {
                System.EventHandler handler;
                System.EventHandler eventDelegate;
                // Takes the first snapshot. Each later pass of the loop reuses the value that
                // CompareExchange returned instead of reading the field again.
                eventDelegate = this.onAfterSignPdfEvent;
                do {
                    handler = eventDelegate;
                    // Delegate.Combine with a null snapshot returns value itself, so the first
                    // subscriber needs no special case. Delegates are immutable, so the snapshot
                    // is never changed in place.
                    System.EventHandler handler2 = ((System.EventHandler)(System.Delegate.Combine(handler, value)));
                    // CompareExchange writes handler2 only if the field still equals handler, and
                    // it always returns the value it found. Example: thread A reads null and
                    // thread B adds first, so A gets B's delegate back, the loop test fails, and A
                    // combines again onto B's delegate.
                    eventDelegate = System.Threading.Interlocked.CompareExchange(ref this.onAfterSignPdfEvent, handler2, handler);
                }
                while ((object)eventDelegate != (object)handler);
            }
            // Removes a handler with the same retry loop as add, so a removal that races with
            // another add or remove is not lost.
            remove {
                System.EventHandler handler;
                System.EventHandler eventDelegate;
                eventDelegate = this.onAfterSignPdfEvent;
                do {
                    handler = eventDelegate;
                    // Delegate.Remove drops the last matching entry in the invocation list. It
                    // returns the list unchanged if value is absent, and null once the last
                    // handler is gone, which the Raise method treats as no subscribers.
                    System.EventHandler handler2 = ((System.EventHandler)(System.Delegate.Remove(handler, value)));
                    eventDelegate = System.Threading.Interlocked.CompareExchange(ref this.onAfterSignPdfEvent, handler2, handler);
                }
                while ((object)eventDelegate != (object)handler);
            }
        }
        
        /// <summary>
        /// 保存完成后触发该事件
        /// </summary>
        public event System.EventHandler AfterSavePdf {
            // Same compare-and-swap add loop as AfterSignPdf, applied to onAfterSavePdfEvent.
            add {
                System.EventHandler handler;
                System.EventHandler eventDelegate;
                eventDelegate = this.onAfterSavePdfEvent;
                do {
                    handler = eventDelegate;
                    System.EventHandler handler2 = ((System.EventHandler)(System.Delegate.Combine(handler, value)));
                    eventDelegate = System.Threading.Interlocked.CompareExchange(ref this.onAfterSavePdfEvent, handler2, handler);
                }
                while ((object)eventDelegate != (object)handler);
            }
            // Same compare-and-swap remove loop, applied to onAfterSavePdfEvent.
            remove {
                System.EventHandler handler;
                System.EventHandler eventDelegate;
                eventDelegate = this.onAfterSavePdfEvent;
                do {
                    handler = eventDelegate;
                    System.EventHandler handler2 = ((System.EventHandler)(System.Delegate.Remove(handler, value)));
                    eventDelegate = System.Threading.Interlocked.CompareExchange(ref this.onAfterSavePdfEvent, handler2, handler);
                }
                while ((object)eventDelegate != (object)handler);
            }
        }
        
        /// <summary>
        /// 删除完成后的事件通知
        /// </summary>
        public event System.EventHandler AfterDeleteSignature {
            // Same compare-and-swap add loop, applied to onAfterDeleteSignatureEvent.
            add {
                System.EventHandler handler;
                System.EventHandler eventDelegate;
                eventDelegate = this.onAfterDeleteSignatureEvent;
                do {
                    handler = eventDelegate;
                    System.EventHandler handler2 = ((System.EventHandler)(System.Delegate.Combine(handler, value)));
                    eventDelegate = System.Threading.Interlocked.CompareExchange(ref this.onAfterDeleteSignatureEvent, handler2, handler);
                }
                while ((object)eventDelegate != (object)handler);
            }
            // Same compare-and-swap remove loop, applied to onAfterDeleteSignatureEvent.
            remove {
                System.EventHandler handler;
                System.EventHandler eventDelegate;
                eventDelegate = this.onAfterDeleteSignatureEvent;
                do {
                    handler = eventDelegate;
                    System.EventHandler handler2 = ((System.EventHandler)(System.Delegate.Remove(handler, value)));
                    eventDelegate = System.Threading.Interlocked.CompareExchange(ref this.onAfterDeleteSignatureEvent, handler2, handler);
                }
                while ((object)eventDelegate != (object)handler);
            }
        }
        
        /// <summary>
        /// Ocx载入PDF完成后的事件通知
        /// </summary>
        public event System.EventHandler AfterLoadOcx {
            // Same compare-and-swap add loop, applied to onAfterLoadOcxEvent.
            add {
                System.EventHandler handler;
                System.EventHandler eventDelegate;
                eventDelegate = this.onAfterLoadOcxEvent;
                do {
                    handler = eventDelegate;
                    System.EventHandler handler2 = ((System.EventHandler)(System.Delegate.Combine(handler, value)));
                    eventDelegate = System.Threading.Interlocked.CompareExchange(ref this.onAfterLoadOcxEvent, handler2, handler);
                }
                while ((object)eventDelegate != (object)handler);
            }
            // Same compare-and-swap remove loop, applied to onAfterLoadOcxEvent.
            remove {
                System.EventHandler handler;
                System.EventHandler eventDelegate;
                eventDelegate = this.onAfterLoadOcxEvent;
                do {
                    handler = eventDelegate;
                    System.EventHandler handler2 = ((System.EventHandler)(System.Delegate.Remove(handler, value)));
                    eventDelegate = System.Threading.Interlocked.CompareExchange(ref this.onAfterLoadOcxEvent, handler2, handler);
                }
                while ((object)eventDelegate != (object)handler);
            }
        }
        
        public virtual void AboutBox() {
            // Every method below follows this guard. If AttachInterfaces has not run or could not
            // cast the control, the call throws InvalidActiveXStateException naming the control
            // member and MethodInvoke, and nothing reaches the control.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.AboutBox();
        }
        
        /// <summary>
        /// Forwards both integers to the control's sub11 member and returns its result unchanged.
        /// </summary>
        public virtual int Calculate(int v1, int v2) {
            if ((this.ocx == null)) {
                // The exception names sub11, the member that is called, rather than Calculate, so
                // error text from this method shows that name.
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("sub11", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int returnValue = this.ocx.sub11(v1, v2);
            return returnValue;
        }
        
        /// <summary>
        /// 打开PDF文档,支持Http(s)/Ftp URL地址打开,另外支持本地打开。
        /// </summary>
        public virtual bool Open(string url, string username, string password) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Open", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The credentials are passed through as given, and the wrapper keeps no copy of them.
            // The boolean is the control's own success flag.
            bool returnValue = this.ocx.Open(url, username, password);
            return returnValue;
        }
        
        /// <summary>
        /// 保存PDF文档为指定文件
        /// </summary>
        public virtual bool SaveAs(string url, string username, string password) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SaveAs", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The wrapper does not check whether a document is open before saving. IsOpened can be
            // called first if the caller needs that.
            bool returnValue = this.ocx.SaveAs(url, username, password);
            return returnValue;
        }
        
        /// <summary>
        /// 关闭当前文档，调用此方法会关闭当前Ocx控件的PDF文档。
        /// 注意，调用此方法只会关闭文档,不会影响到Ocx控件，如果要销毁Ocx控件，
        /// 需要调用Ocx的Destory销毁方法。
        /// </summary>
        public virtual bool Close() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Close", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Closing affects only the document. The ocx field and the event connection remain in
            // place, so later calls such as Open still reach the control.
            bool returnValue = this.ocx.Close();
            return returnValue;
        }
        
        public virtual bool ocx_printDocument(bool bFlag) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ocx_printDocument", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // bFlag is forwarded unchanged, and the wrapper adds no print dialog or settings of
            // its own.
            bool returnValue = this.ocx.ocx_printDocument(bFlag);
            return returnValue;
        }
        
        /// <summary>
        /// 返回文档打开状态,Ture表示已打开PDF，False表示没有PDF被打开。
        /// </summary>
        public virtual bool IsOpened() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsOpened", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Useful as a precondition check before the page, signing and saving calls, since the
            // wrapper itself never tests document state.
            bool returnValue = this.ocx.IsOpened();
            return returnValue;
        }
        
        /// <summary>
        /// 获取当前打开的文档URL地址，本地文件则返回完全的文件路径。
        /// </summary>
        public virtual string GetCurrentFileName() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCurrentFileName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returns the control's string as is. The wrapper does not normalise paths or URLs.
            string returnValue = this.ocx.GetCurrentFileName();
            return returnValue;
        }
        
        /// <summary>
        /// 获取当前文档阅读的页码。
        /// </summary>
        public virtual int ocx_getCurPageNumber() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ocx_getCurPageNumber", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The value comes from the control each time it is called. The wrapper caches no page
            // state, so it reflects navigation done through the control's own interface too.
            int returnValue = this.ocx.ocx_getCurPageNumber();
            return returnValue;
        }
        
        /// <summary>
        /// 获取当前文档的总页数
        /// </summary>
        public virtual int ocx_getPageCount() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ocx_getPageCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Combined with ocx_getCurPageNumber, this gives the range a caller can check before
            // calling GoPage. The wrapper itself does no range check.
            int returnValue = this.ocx.ocx_getPageCount();
            return returnValue;
        }
        
        /// <summary>
        /// 跳转到首页面
        /// </summary>
        public virtual void GoFirstPage() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GoFirstPage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returns nothing, so a failure is not reported here. ocx_getCurPageNumber can confirm
            // the move.
            ocx.GoFirstPage();
        }
        
        /// <summary>
        /// 跳转到下一页面
        /// </summary>
        public virtual void GoNextPage() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GoNextPage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // No result is returned. Whether moving past the last page is ignored or reported is
            // up to the control.
            ocx.GoNextPage();
        }
        
        /// <summary>
        /// 跳转到上一页面
        /// </summary>
        public virtual void GoPrevPage() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GoPrevPage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // No result is returned. The behaviour on the first page is up to the control.
            ocx.GoPrevPage();
        }
        
        /// <summary>
        /// 跳转到末页面
        /// </summary>
        public virtual void GoLastPage() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GoLastPage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // No result is returned. ocx_getPageCount and ocx_getCurPageNumber can confirm the
            // resulting position.
            ocx.GoLastPage();
        }
        
        /// <summary>
        /// 根据页码跳转到指定的页面
        /// </summary>
        public virtual bool GoPage(int number) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GoPage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // number is forwarded without bounds checking, so a value outside 1 to
            // ocx_getPageCount reaches the control, and the returned boolean is the only sign of
            // failure.
            bool returnValue = this.ocx.GoPage(number);
            return returnValue;
        }
        
        /// <summary>
        /// 获取是否显示菜单栏
        /// </summary>
        public virtual bool ocx_getMenuBarVisible() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ocx_getMenuBarVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Reads the control's current menu bar state, which ocx_setMenuBarVisible changes.
            bool returnValue = this.ocx.ocx_getMenuBarVisible();
            return returnValue;
        }
        
        /// <summary>
        /// 设置Ocx控件的界面菜单栏是否显示
        /// </summary>
        public virtual void ocx_setMenuBarVisible(bool bVisibale) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ocx_setMenuBarVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The parameter spelling bVisibale is forwarded as is, and the wrapper does not store
            // the value.
            ocx.ocx_setMenuBarVisible(bVisibale);
        }
        
        /// <summary>
        /// 获取是否显示工具栏
        /// </summary>
        public virtual bool ocx_getToolBarVisible() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ocx_getToolBarVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Reads the toolbar state that ocx_setToolBarVisible sets.
            bool returnValue = this.ocx.ocx_getToolBarVisible();
            return returnValue;
        }
        
        /// <summary>
        /// 设置Ocx控件的界面工具栏是否显示
        /// </summary>
        public virtual void ocx_setToolBarVisible(bool bVisibale) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ocx_setToolBarVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The visibility value is stored only inside the control, so ocx_getToolBarVisible is
            // the way to read it back.
            ocx.ocx_setToolBarVisible(bVisibale);
        }
        
        /// <summary>
        /// 获取是否显示侧边栏
        /// </summary>
        public virtual bool ocx_getSideBarVisible() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ocx_getSideBarVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Reads the sidebar state that ocx_setSideBarVisible sets.
            bool returnValue = this.ocx.ocx_getSideBarVisible();
            return returnValue;
        }
        
        /// <summary>
        /// 设置Ocx控件的侧边栏是否显示
        /// </summary>
        public virtual void ocx_setSideBarVisible(bool bVisibale) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ocx_setSideBarVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The value is forwarded unchanged. The wrapper keeps no state of its own for it.
            ocx.ocx_setSideBarVisible(bVisibale);
        }
        
        /// <summary>
        /// 放大
        /// </summary>
        public virtual void ocx_zoomLarger() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ocx_zoomLarger", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The zoom step is chosen by the control, and no result is returned.
            ocx.ocx_zoomLarger();
        }
        
        /// <summary>
        ///  缩小
        /// </summary>
        public virtual void ocx_zoomSmaller() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ocx_zoomSmaller", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The zoom step is chosen by the control, and no result is returned.
            ocx.ocx_zoomSmaller();
        }
        
        /// <summary>
        /// 设置比例合适整页
        /// </summary>
        public virtual void ocx_scaleFitHeight() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ocx_scaleFitHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Unlike ocx_scaleFitOriginal, this call returns nothing, so a failure cannot be seen
            // here.
            ocx.ocx_scaleFitHeight();
        }
        
        /// <summary>
        /// 设置比例合适页宽
        /// </summary>
        public virtual void ocx_scaleFitWidth() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ocx_scaleFitWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // No result is returned. ocx_scaleFitHeight and ocx_scaleFitOriginal are the other fit
            // modes.
            ocx.ocx_scaleFitWidth();
        }
        
        /// <summary>
        /// 设置比例为原始大小
        /// </summary>
        public virtual bool ocx_scaleFitOriginal() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ocx_scaleFitOriginal", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The only fit call that returns a boolean, so it is the one whose failure a caller
            // can detect.
            bool returnValue = this.ocx.ocx_scaleFitOriginal();
            return returnValue;
        }
        
        /// <summary>
        /// 手动单签指定区域签章
        /// </summary>
        /// 
        ///<param name=" pageNumber: 页码数">
        ///此参数为页码：0表示当前页,1到N表示具体页码</param>
        ///
        ///<param name=" left: 左区 ">
        ///与PDF真实文档的比例,该值大于等于0,小于1.0。
        ///例如：PDF的游标位置在(200,300)(以左下角为原点),当前文档真实尺寸是400X600,
        ///有left=(200/400)=0.5,bottom=(300/600)=0.5</param>
        ///
        ///<param name=" bottom: 底部 ">与PDF真实文档的比例,该值大于等于0,小于1.0。
        ///例如：PDF的游标位置在(200,300)(以左下角为原点),当前文档真实尺寸是400X600,
        ///有left=(200/400)=0.5,bottom=(300/600)=0.5</param>
        ///
        ///<param name=" width:宽度 ">
        ///印章宽度的比例：例如7cm宽度的印章在A4纸上(21cmX29.7cm)上盖出来的印章，那么
        ///印章宽度比例值为革(7/21)</param> 
        ///
        ///<param name=" height: 高度 ">印章在整个PDF页面上高度的比例：例如7cm
        ///宽度的印章在A4纸上(21cmX29.7cm)上盖出来的印章，那么
        ///印章宽度比例值为革(7/21)</param>
        /// 
        ///<returns>签章设置成功,返回True,如果返回False可以调用
        ///GetLastErrorMsg返回错误信息
        ///</returns>
        ///
        public virtual bool SingleSign(int pageNumber, double left, double bottom, double width, double height) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SingleSign", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // All five values are forwarded without range checks, so a ratio outside the
            // documented range reaches the control. After a false result, ocx_getLastErrorMsg
            // gives the control's message.
            bool returnValue = this.ocx.SingleSign(pageNumber, left, bottom, width, height);
            return returnValue;
        }
        
        /// <summary>
        /// 手动批量签章签章
        /// 使用这种签名模式签名是整批加盖印章到PDF页面上
        /// </summary>
        public virtual bool MultiSignByString(string pageNumbers, double left, double bottom, double width, double height) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MultiSignByString", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // pageNumbers is passed as a single string, and the wrapper neither parses nor
            // validates it.
            bool returnValue = this.ocx.MultiSignByString(pageNumbers, left, bottom, width, height);
            return returnValue;
        }
        
        /// <summary>
        /// 手动批量加盖骑缝章
        /// 批量加盖骑缝签章
        /// 注意骑缝章可以叠加的
        /// 注意：支持多次订章操作。
        /// 骑缝章中的骑缝章区域必须是label##骑缝章占位域或者image##骑缝章占位域
        /// </summary>
        public virtual bool CrossSignByString(double startPageNum, double totalCount, double width, double height, uint mode, double xPercent, double yPercent, double firstPercent) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CrossSignByString", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The page values are doubles and mode is unsigned. All eight values go to the control
            // in this order and are not converted.
            bool returnValue = this.ocx.CrossSignByString(startPageNum, totalCount, width, height, mode, xPercent, yPercent, firstPercent);
            return returnValue;
        }
        
        /// <summary>
        /// 设置签名属性后触发单签章
        /// </summary>
        public virtual bool TriggerSingleSign() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TriggerSingleSign", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Takes no arguments, so it relies on signing settings already held by the control.
            // The wrapper has no setters for them, so they must be set by other means first.
            bool returnValue = this.ocx.TriggerSingleSign();
            return returnValue;
        }
        
        /// <summary>
        /// 设置批量签章属性后触发批量印章
        /// </summary>
        /// 
        public virtual bool TriggerMultiSign() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TriggerMultiSign", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Like TriggerSingleSign, it depends on batch settings already stored in the control.
            bool returnValue = this.ocx.TriggerMultiSign();
            return returnValue;
        }
        
        /// <summary>
        /// 设置骑缝章属性后触发骑缝章
        /// 注意骑缝章可以叠加的
        /// </summary>
        /// 
        public virtual bool TriggerCrossSign() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TriggerCrossSign", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Takes no arguments and depends on cross-page seal settings already stored in the
            // control.
            bool returnValue = this.ocx.TriggerCrossSign();
            return returnValue;
        }
        
        /// <summary>
        /// 设置签名属性后才能调用的签章
        /// 关键字查找签章,该方法是签章的唯一入口,必须调用才能签章
        /// </summary>
        public virtual bool TriggerKeywordSign() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TriggerKeywordSign", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Takes no arguments. Compare KeywordSign, which passes the keyword and flag directly.
            bool returnValue = this.ocx.TriggerKeywordSign();
            return returnValue;
        }
        
        /// <summary>
        /// 获取PDF中的签章数量,如果返回-1则解析有错误,如果返回0,则文档中不存在印章。
        /// </summary>
        public virtual double ocx_signatureCount() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ocx_signatureCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The control's count is widened to double, so a caller comparing against -1 or 0
            // should compare doubles, for example count < 0 for a parse error.
            double returnValue = ((double)(this.ocx.ocx_signatureCount()));
            return returnValue;
        }
        
        /// <summary>
        /// 获取PDF文档中所有签章的字符串信息，签章序号之间用,(半角)分割；注意返回的最后一个签章序号后面没有“,”
        /// 返回格式:第1个签章的序号,第2个签章的序号，.....最后签章的序号
        /// 说明:如果返回空字符串,则表明没有签章或者发生其他错误
        /// </summary>
        /// <returns>字符串</returns>
        public virtual string GetAllSignatureNumberString() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetAllSignatureNumberString", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Example: a result of "1,2,3" split on ',' gives three numbers, each usable as the
            // argument to GetSignature or Delete. Splitting an empty string yields one empty
            // entry, so test for empty first.
            string returnValue = this.ocx.GetAllSignatureNumberString();
            return returnValue;
        }
        
        /// <summary>
        /// 获取指定的签章
        /// 获取指定的签章。如果操作成功返回签章的数据内容。如果失败参数返回空字符串或者空字节。
        /// </summary>
        public virtual string GetSignature(uint signatureNumber) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSignature", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // signatureNumber is unsigned, so a negative int needs an explicit cast, and in
            // unchecked code -1 becomes 4294967295.
            string returnValue = this.ocx.GetSignature(signatureNumber);
            return returnValue;
        }
        
        /// <summary>
        /// 删除指定的签章。
        /// 删除操作是将在文档中增加一个删除签章的属性,删除的成功与否将在签章属性解析中显示判断
        ///  说明:删除指定的签章。(索引从1开始,如果第一个签章,则索引填写1)
        /// </summary>
        public virtual bool Delete(uint signatureNumber) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Delete", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Numbering starts at 1, as in GetAllSignatureNumberString. The control can report
            // completion through the AfterDeleteSignature event, which reaches subscribers through
            // the multicaster.
            bool returnValue = this.ocx.Delete(signatureNumber);
            return returnValue;
        }
        
        /// <summary>
        /// 销毁Ocx控件
        /// 注意，此方法主要是用在脚本中主动的销毁Ocx控件释放资源。
        /// </summary>
        public virtual void ocx_destory() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ocx_destory", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The wrapper does not clear ocx afterwards, so later calls still pass the null check
            // and reach the destroyed control.
            ocx.ocx_destory();
        }
        
        /// <summary>
        /// 关键字签章
        /// 按照关键字查找签章位置，然后进行签章操作,
        /// 关键字签章有限制，就是关键字不能被分割到任何标签
        /// 注意:返回值为Ture则表示查找到该关键字,如果返回
        /// False则关键字没有找到或者发生错误.
        /// 注意：“签章位置”格式 left=“5,top=5,width=30”
        /// 关键字签章支持签章位置偏移，支持偏移多个关键字长度
        /// </summary>
        ///<param name="keyWord:关键字">关键字签章,不允许位于任何
        ///标签中,如果包含多个关键字，则关键字之间用逗号分割</param>
        /// <param name="bCaseSensitivity:是否忽略大小写">Ture:忽略大小写False:区分大小</param>
        public virtual bool KeywordSign(string keyWord, bool bCaseSensitivity) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("KeywordSign", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Both arguments are forwarded unchanged. The multiple-keyword comma format is parsed
            // by the control, not here.
            bool returnValue = this.ocx.KeywordSign(keyWord, bCaseSensitivity);
            return returnValue;
        }
        
        /// <summary>
        /// 如果Ocx控件没有打开PDF文档，调用此方法会把当前Ocx控件中的PDF保存本地，如果
        /// PDF已经被打开，那么调用此方法会将此Ocx控件载入的PDF保存下来，并且覆盖现有的文档。
        ///  		///Ocx控件没有载入PDF情况下执行保存会弹出选择界面，如果此时保存成功会
        ///把当前文档路径设置为当前Ocx控件被打开的文档路径地址。
        /// </summary>
        public virtual bool Save() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Save", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // After saving, the control can raise AfterSavePdf. Subscribers receive this wrapper
            // as the sender.
            bool returnValue = this.ocx.Save();
            return returnValue;
        }
        
        /// <summary>
        /// 获取最后的错误信息
        /// </summary>
        public virtual string ocx_getLastErrorMsg() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ocx_getLastErrorMsg", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Pairs with any false result above. The wrapper adds no error text of its own and
            // does not catch COM exceptions.
            string returnValue = this.ocx.ocx_getLastErrorMsg();
            return returnValue;
        }
        
        /// <summary>
        /// 发送Http请求(表单方式)
        /// 初始化发送上文(该方法调用不会关闭HTTP连接)
        /// </summary>
        public virtual void HttpInit() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HttpInit", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Starts a form request inside the control. The wrapper holds no request state, so the
            // HttpInit, AddPostString and Post sequence is kept only by the control.
            ocx.HttpInit();
        }
        
        /// <summary>
        /// 添加post数据(文本类型)
        /// </summary>
        public virtual void AddPostString(string name, string value) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddPostString", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Each pair is forwarded immediately. Calling it with the same name twice sends both
            // calls to the control, and the wrapper does not deduplicate.
            ocx.AddPostString(name, value);
        }
        
        /// <summary>
        /// 添加post表单 结束发送请求
        /// </summary>
        /// <param name="url">HTTP地址包含相对或者绝对地址;(如果使用绝对地址，则该地址必须包含IP或者域名)</param>
        /// <param name="filenameInPostForm">表单中的文件名称,如果
        ///  传的值为null或者为空串(不传参数)则使用当前打开的pdf文件名做为文件名称上传</param>
        public virtual bool Post(string url, string filenameInPostForm) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Post", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // A null or empty filenameInPostForm is forwarded unchanged, and the control decides
            // the fallback name.
            bool returnValue = this.ocx.Post(url, filenameInPostForm);
            return returnValue;
        }
        
        /// <summary>
        /// 设置签章服务器相关信息
        /// </summary>
        public virtual bool SetStampServiceInfo(string bstrStampUrl, string bstrStampUser, string bstrStampPwd) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetStampServiceInfo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The password is forwarded as a plain string, and the wrapper keeps no copy of it.
            bool returnValue = this.ocx.SetStampServiceInfo(bstrStampUrl, bstrStampUser, bstrStampPwd);
            return returnValue;
        }
        
        /// <summary>
        /// 弹出文件操作对话框
        /// </summary>
        public virtual bool OpenWindow() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenWindow", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Any dialog is shown by the control. The boolean reports the control's result.
            bool returnValue = this.ocx.OpenWindow();
            return returnValue;
        }
        
        /// <summary>
        /// 载入远程数据
        /// </summary>
        public virtual bool LoadFromString(string url, string username, string password) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadFromString", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Takes the same three arguments as Open and forwards them unchanged.
            bool returnValue = this.ocx.LoadFromString(url, username, password);
            return returnValue;
        }
        
        /// <summary>
        /// 获取当前文档的二进制数据
        /// </summary>
        public virtual string GetCurPdfString() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCurPdfString", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The document content is returned as a string exactly as the control gives it. The
            // wrapper does no conversion.
            string returnValue = this.ocx.GetCurPdfString();
            return returnValue;
        }
        
        /// <summary>
        /// 缩放Excel文件100%到250%,如果输入参数在100到250过滤则设置无效，参数为0则适合页面。
        /// </summary>
        public virtual void ocx_scaleSize(uint scale) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ocx_scaleSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // scale is unsigned, so negative values cannot be passed without a cast. A value of 0
            // and out-of-range values are handled by the control.
            ocx.ocx_scaleSize(scale);
        }
        
        /// <summary>
        /// 打开Http站点的PDF文件
        ///  说明
        /// 可以处理的HTTP响应是:
        /// 可在HTTP头中标明,可是以下一种或者几种
        /// 1:PDF文件流 
        /// 2:Excel文件流(目前不支持,还处于测试阶段)
        /// 3:Word文件流(目前不支持,还处于测试阶段)
        /// 由控件选择合适的阅读器打开
        /// 例如:HTTP响应的数据流是PDF数据流，那么控件将调用PDF阅读器来将HTTP响应的数据显示出来
        /// </summary>
        public virtual bool OpenRemoteFile(string bstrRemoteUrl, string username, string password) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OpenRemoteFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The credentials and URL are forwarded unchanged. Choosing a reader for the response
            // is done inside the control.
            bool returnValue = this.ocx.OpenRemoteFile(bstrRemoteUrl, username, password);
            return returnValue;
        }
        
        /// <summary>
        /// 隐藏菜单栏按钮
        /// </summary>
        public virtual void HideMenuItem(int menuItem) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HideMenuItem", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // menuItem is an integer identifier whose values are defined by the control, and the
            // wrapper does not check them.
            ocx.HideMenuItem(menuItem);
        }
        
        /// <summary>
        /// 返回所有印章信息
        /// </summary>
        public virtual string GetAllSignatureInfo() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetAllSignatureInfo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returns the control's string unchanged, and the wrapper does not parse it.
            string returnValue = this.ocx.GetAllSignatureInfo();
            return returnValue;
        }
        
        /// <summary>
        /// 定位书签位置
        /// </summary>
        public virtual bool gotoBookMark(string bookMarkName) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("gotoBookMark", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returns false when the control cannot locate the bookmark name. The name is
            // forwarded unchanged.
            bool returnValue = this.ocx.gotoBookMark(bookMarkName);
            return returnValue;
        }
        
        /// <summary>
        /// 融合专供接口：使用自定义关键字
        /// </summary>
        public virtual bool TriggerSingleSignForMerger(string domain, string bstrID, string appID) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("TriggerSingleSignForMerger", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The three identifiers are forwarded in this order, with no checks for null or empty
            // values.
            bool returnValue = this.ocx.TriggerSingleSignForMerger(domain, bstrID, appID);
            return returnValue;
        }
        
        /// <summary>
        /// 取当前文档唯一识别ID
        /// </summary>
        public virtual string getFileID() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getFileID", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returns the control's identifier string unchanged.
            string returnValue = this.ocx.getFileID();
            return returnValue;
        }
        
        /// <summary>
        /// 融合专供接口：服务器端文档操作手工签名操作(软证书签名操作专用接口)
        /// </summary>
        public virtual bool ocx_serverSoftCertSign(string domain, string bstrID, string appID, string bstrPersonAndSealInfo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ocx_serverSoftCertSign", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // bstrPersonAndSealInfo is forwarded as one string, and its format is interpreted only
            // by the control.
            bool returnValue = this.ocx.ocx_serverSoftCertSign(domain, bstrID, appID, bstrPersonAndSealInfo);
            return returnValue;
        }
        
        /// <summary>
        /// 验证PDF
        /// </summary>
        public virtual int verifyPDF(string pdfContent, uint pdfContentLen) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("verifyPDF", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // pdfContentLen is forwarded separately and is not compared with the length of
            // pdfContent here. The int result is the control's code.
            int returnValue = this.ocx.verifyPDF(pdfContent, pdfContentLen);
            return returnValue;
        }
        
        /// <summary>
        /// 拆分签章
        /// </summary>
        public virtual bool splitSign(string domain, string bstrID, string appID, string bstrPersonAndSealInfo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("splitSign", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Takes the same four arguments as ocx_serverSoftCertSign and forwards them unchanged.
            bool returnValue = this.ocx.splitSign(domain, bstrID, appID, bstrPersonAndSealInfo);
            return returnValue;
        }
        
        /// <summary>
        /// 合并签章信息
        /// 参数类型:[组合Json串]
        /// </summary>
        /// 
        public virtual bool mergeSign(string bstrSignInfo) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("mergeSign", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The JSON string is forwarded without parsing or validation. A malformed value is
            // reported only through the boolean and ocx_getLastErrorMsg.
            bool returnValue = this.ocx.mergeSign(bstrSignInfo);
            return returnValue;
        }
        
        /// <summary>
        /// 取签章信息
        /// </summary>
        public virtual string getSignInfo() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getSignInfo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returns the control's string unchanged.
            string returnValue = this.ocx.getSignInfo();
            return returnValue;
        }
        
        /// <summary>
        /// 验证PDF数字签章证书是否有效（该函数是为手机验证准备的，OCX端必须加载PDF后才能调用该函数）
        /// </summary>
        public virtual int verifyCert(string bstrCert) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("verifyCert", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The certificate string is forwarded unchanged, and the int result is the control's
            // own code.
            int returnValue = this.ocx.verifyCert(bstrCert);
            return returnValue;
        }
        
        /// <summary>
        /// AxHost calls this to connect events. It uses this.ocx, so it depends on AttachInterfaces
        /// having set that field first.
        /// </summary>
        protected override void CreateSink() {
            // Any failure, including a null ocx, is caught and ignored. Methods still work, but no
            // events arrive, and cookie stays null.
            try {
                this.eventMulticaster = new AxBRITETORPdfOcxEventMulticaster(this);
                // Registers the multicaster at the control's connection point for the
                // _DHNCAPdfOcxEvents interface, so the control's event calls land in its methods.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(EvdeVex._DHNCAPdfOcxEvents));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// Undoes CreateSink. If cookie was never created, the resulting exception is caught, so
        /// detaching never throws.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// AxHost calls this once the COM object exists. The cast fails if the object does not
        /// implement _DHNCAPdfOcx.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                // An exception from GetOcx or the cast is caught, which leaves ocx null, so every
                // public method then throws InvalidActiveXStateException.
                this.ocx = ((EvdeVex._DHNCAPdfOcx)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// Called only by the multicaster. With no subscribers the field is null, and the event is
        /// dropped silently.
        /// </summary>
        internal void RaiseOnAfterSignPdf(object sender, System.EventArgs e) {
            if ((this.onAfterSignPdfEvent != null)) {
                this.onAfterSignPdfEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Called by the multicaster's AfterSavePdf, which passes this wrapper as the sender.
        /// </summary>
        internal void RaiseOnAfterSavePdf(object sender, System.EventArgs e) {
            if ((this.onAfterSavePdfEvent != null)) {
                this.onAfterSavePdfEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Called by the multicaster's AfterDeleteSignature, with the same
        /// null-means-no-subscribers rule.
        /// </summary>
        internal void RaiseOnAfterDeleteSignature(object sender, System.EventArgs e) {
            if ((this.onAfterDeleteSignatureEvent != null)) {
                this.onAfterDeleteSignatureEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Called by the multicaster's AfterLoadOcx, with the same null-means-no-subscribers rule.
        /// </summary>
        internal void RaiseOnAfterLoadOcx(object sender, System.EventArgs e) {
            if ((this.onAfterLoadOcxEvent != null)) {
                this.onAfterLoadOcxEvent(sender, e);
            }
        }
    }
    
    /// <summary>
    /// Handles event multicasting for AxBRITETORPdfOcx.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxBRITETORPdfOcxEventMulticaster : EvdeVex._DHNCAPdfOcxEvents {
        
        /// <summary>
        /// Back reference that lets each callback reach the wrapper's internal Raise methods. It is
        /// set once in the constructor.
        /// </summary>
        private AxBRITETORPdfOcx parent;
        
        /// <summary>
        /// Built by the wrapper's CreateSink with the wrapper itself, so parent is non-null there.
        /// </summary>
        public AxBRITETORPdfOcxEventMulticaster(AxBRITETORPdfOcx parent) {
            this.parent = parent;
        }
        
        /// <summary>
        /// 签章结束后的事件
        /// </summary>
        public virtual void AfterSignPdf() {
            // The control's callback carries no arguments, so a fresh empty EventArgs is built.
            // The sender is the wrapper, not this sink.
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnAfterSignPdf(this.parent, e);
        }
        
        /// <summary>
        /// 保存PDF事件
        /// </summary>
        public virtual void AfterSavePdf() {
            // Forwards the control's save notification, with the wrapper as sender.
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnAfterSavePdf(this.parent, e);
        }
        
        /// <summary>
        /// 删除签章完成后的事件通知
        /// </summary>
        public virtual void AfterDeleteSignature() {
            // Forwards the control's delete notification, with the wrapper as sender.
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnAfterDeleteSignature(this.parent, e);
        }
        
        /// <summary>
        /// Ocx载入PDF完成后的事件通知
        /// </summary>
        public virtual void AfterLoadOcx() {
            // Forwards the control's load notification, with the wrapper as sender.
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnAfterLoadOcx(this.parent, e);
        }
    }
}
#pragma warning restore 1591
