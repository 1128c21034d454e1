/*
 * Acts as the platform's PDF reader module by driving an embedded plug-in control, TGpdfreader,
 * and most public methods forward directly to one of its calls. OpenFile clears the load state,
 * starts loading, then reads the page count. The control's load-finished event later sets
 * IsOpened. Until that event, GotoPage and GotoBookmark record their argument instead of reaching
 * the control. The sign-finished, silent-sign-finished and signature-deleted events each save the
 * file through the control. Sign closes the current document before signing and logs the decoded
 * error code when signing fails.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using PMSPlatFrameWork.ui.defaultview;
using PMSCommonApi.PDF;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using AxPlugInLib;
using PlugInLib;
using System.Text.RegularExpressions;

namespace PDFReader.PelviVel
{
    /// <summary>
    /// PdfReader.TG.xaml 的交互逻辑
    /// </summary>
    internal partial class PdfReaderPelviVel : ModulePart, IPdfReader
    {

        #region Private Properties
        /// <summary>
        /// Holds 1 after construction and after CloseFile, and the checked page count after an
        /// open. CheckPageNum() returns this cached value without asking the control.
        /// </summary>
        internal int PageCount { get; set; }

        /// <summary>
        /// Collects page numbers requested before loading finished, appended with no separator, so
        /// requests for 3 and then 12 give "312". It is emptied on every open.
        /// </summary>
        internal StringBuilder NumList { get; set; }

        /// <summary>
        /// Bookmark names requested before loading finished, appended back to back with no
        /// separator. It is emptied on every open.
        /// </summary>
        internal StringBuilder BookMarkList { get; set; }

        /// <summary>
        /// Only InnerOpenFile clears this and only the load-finished handler sets it. CloseFile
        /// leaves it as it was.
        /// </summary>
        internal bool IsOpened { get; set; }

        #endregion

        #region  Private Method

        private void InnerOpenFile(string aFileName, string aKeyWord)
        {
            FileName = aFileName;
            // Cleared before loading starts, so GotoPage and GotoBookmark calls made while loading
            // are recorded rather than sent to a document that is not ready.
            IsOpened = false;

            NumList.Clear();
            BookMarkList.Clear();
            // Resets scrolling to 0, which SynchronyScrol's documentation describes as
            // synchronized scrolling, so each newly opened file starts in that mode.
            TGpdfreader.SetScrollFlag(0);


            if (aKeyWord == "")
            {
                TGpdfreader.LoadPDFSingle(aFileName, "");
            }
            else
            {
                TGpdfreader.LoadPDFSingle(aFileName, aKeyWord);
            }
            try
            {
                // Asks the control to count pages of the file by path, separately from the load
                // just requested.
                this.PageCount = TGpdfreader.CheckPageNum(aFileName);
            }
            catch (Exception)
            {

                // On any failure the count becomes 1 instead of keeping the previous document's
                // value.
                this.PageCount = 1;
            }
        }
        #endregion

        public PdfReaderPelviVel()
        {
            InitializeComponent();
            // The handlers are attached once per instance, before any file is opened, so every
            // later load and sign event reaches this object.
            TGpdfreader.OnLoadUrlFinish += TGpdfreader_OnLoadUrlFinish;
            TGpdfreader.OnSignFinish += TGpdfreader_OnSignFinish;
            TGpdfreader.OnSignSilienceFinish += TGpdfreader_OnSignSilienceFinish;
            TGpdfreader.OnSignatureDelete += TGpdfreader_OnSignatureDelete;
            // Both builders must exist before the first OpenFile, because InnerOpenFile clears
            // them without a null check.
            NumList = new StringBuilder();
            BookMarkList = new StringBuilder();
            PageCount = 1;
            this.Unloaded += PdfReaderPelviVel_Unloaded;

        }

        private void PdfReaderPelviVel_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private void TGpdfreader_OnSignSilienceFinish(object sender, IPDFEvents_OnSignSilienceFinishEvent e)
        {
            // Writes the signed result to disk as soon as the control reports that a silent
            // signature has finished.
            TGpdfreader.SavePdfFile();
        }

        private void TGpdfreader_OnSignFinish(object sender, IPDFEvents_OnSignFinishEvent e)
        {
            TGpdfreader.SavePdfFile();
        }

        private void TGpdfreader_OnSignatureDelete(object sender, IPDFEvents_OnSignatureDeleteEvent e)
        {
            // Deleting a signature is persisted immediately, the same way a completed signature
            // is.
            TGpdfreader.SavePdfFile();
        }

        private void TGpdfreader_OnLoadUrlFinish(object sender, IPDFEvents_OnLoadUrlFinishEvent e)
        {
            // From this point GotoPage and GotoBookmark pass straight through to the control.
            IsOpened = true;

            if (NumList.Length > 0)
            {
            }

            if (BookMarkList.Length > 0)
            {
            }
        }

        /// <summary>
        /// 打开Pdf文档
        /// </summary>
        public void OpenFile(string afilename, string aKeyWord = "")
        {
            InnerOpenFile(afilename, aKeyWord);
        }

        /// <summary>
        /// 关闭Pdf文档
        /// </summary>
        public void CloseFile()
        {
            // Only PageCount is reset here; FileName and IsOpened keep their values.
            TGpdfreader.CloseCurrentDoc();
            PageCount = 1;
        }

        /// <summary>
        /// 打开打开文档操作框
        /// </summary>
        public void OpenFileDialog()
        {
            TGpdfreader.ControlPDF(1);
        }


        /// <summary>
        /// 显示或隐藏工具栏
        /// </summary>
        public void ShowToolbar(bool aShow = false)
        {
        }

        /// <summary>
        /// 显示逐页浏览框
        /// </summary>
        public void ShowEditButton(bool aShow = false)
        {
        }

        /// <summary>
        /// 文档书签
        /// </summary>
        public void ShowDirectory(bool aShow = false)
        {
            // Maps the flag to 1 or 0 for the control, which gives the same result as
            // DisplayBookmark(1) or DisplayBookmark(0).
            if (aShow)
            {
                TGpdfreader.DisplayBookmark(1);

            }
            else
            {
                TGpdfreader.DisplayBookmark(0);
            }
        }


        //"另存为"
        public void SaveAs()
        {
            TGpdfreader.ControlPDF(402);
        }




        public void Print()
        {
            TGpdfreader.ControlPDF(13);
        }

        public void SetBrowerType(PdfBrowerType aBrowerType)
        {
            // Check hides every button that Read hides, plus five more. Any other value leaves the
            // toolbar unchanged. Buttons are only ever hidden here (second argument 0), so
            // switching from Check to Read does not bring back Check's extra buttons.
            switch (aBrowerType)
            {
                case (PdfBrowerType.Read):
                    TGpdfreader.DisplayToolButton(400, 0);
                    TGpdfreader.DisplayToolButton(205, 0);
                    break;
                case (PdfBrowerType.Check):
                    TGpdfreader.DisplayToolButton(400, 0);
                    TGpdfreader.DisplayToolButton(205, 0);
                    TGpdfreader.DisplayToolButton(485, 0);
                    TGpdfreader.DisplayToolButton(488, 0);
                    TGpdfreader.DisplayToolButton(487, 0);
                    TGpdfreader.DisplayToolButton(489, 0);
                    TGpdfreader.DisplayToolButton(805, 0);
                    break;
            }
        }


        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            TGpdfreader.SavePdfFile();
        }

        /// <summary>
        /// 定位到指定页码
        /// </summary>
        /// <param name="pageNum">页码</param>
        public int GotoPage(int pageNum)
        {
            if (IsOpened)
            {
                // The page number is narrowed to short without a check, so values above 32767
                // wrap; 40000 becomes -25536. The control's result is returned.
                return TGpdfreader.GotoPage((short)pageNum);
            }
            else
            {
                // While the document is still loading, the request is recorded and 0 is returned.
                NumList.Append(pageNum);
                return 0;
            }
        }

        /// <summary>
        /// 定位到指定标签
        /// </summary>
        /// <param name="aBookmark">标签名称</param>
        public void GotoBookmark(string aBookmark)
        {
            if (IsOpened)
            {
                // Bookmark requests act immediately only once the load-finished event has fired;
                // otherwise the name is appended to BookMarkList.
                TGpdfreader.GotoBookmark(aBookmark);
            }
            else
            {
                BookMarkList.Append(aBookmark);
            }
        }

        /// <summary>
        /// 关键字定位
        /// </summary>
        /// <param name="aText">关键字</param>
        /// <param name="iType">是否区分大小写 1为区分大小写;0为不区分</param>
        /// <returns>未找到关键字为-1;找到关键字为1</returns>
        public int GotoText(string aText, int iType)
        {
            // Null or empty text returns 0 without calling the control. Exceptions from the
            // control also return 0, so 0 signals "not searched" as distinct from the documented
            // -1 and 1.
            if (!String.IsNullOrEmpty(aText))
            {
                try
                {
                    return TGpdfreader.GotoText(aText, iType);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// 隐藏pdf操作按钮
        /// </summary>
        public void HideSignButton()
        {
            // Disables the same five buttons that ShowSignButton enables, so any change to this
            // list must be made in both methods.
            TGpdfreader.EnableToolButton(483, 0);
            TGpdfreader.EnableToolButton(492, 0);
            TGpdfreader.EnableToolButton(484, 0);
            TGpdfreader.EnableToolButton(400, 0);
            TGpdfreader.EnableToolButton(5011, 0);
        }

        public void ShowSignButton()
        {
            TGpdfreader.EnableToolButton(483, 1);
            TGpdfreader.EnableToolButton(492, 1);
            TGpdfreader.EnableToolButton(484, 1);
            TGpdfreader.EnableToolButton(400, 1);
            TGpdfreader.EnableToolButton(5011, 1);
        }

        public void HideSign()
        {
            // HideSign and ShowSign differ only in the second argument, 0 or 1.
            TGpdfreader.DisplaySignImg(0, 0);
        }

        public void ShowSign()
        {
            TGpdfreader.DisplaySignImg(0, 1);
        }




        /// <summary>
        /// 打开或隐藏书签面板
        /// </summary>
        public void DisplayBookmark(int iType)
        {
            TGpdfreader.DisplayBookmark(iType);
        }

        /// <summary>
        /// 打开或隐藏工具栏
        /// </summary>
        public void DisplayToolbar(int iType)
        {
            TGpdfreader.DisplayToolBar(iType);
        }

        /// <summary>
        /// 滚动阅读模式控制翻页
        /// </summary>
        /// <param name="iType">0为同步滚动;1为不滚动</param>
        public void SynchronyScrol(int iType)
        {
            TGpdfreader.SetScrollFlag(iType);
        }

        /// <summary>
        /// 首页
        /// </summary>
        public void GotoFirst()
        {
            TGpdfreader.ControlPDF(3);

        }
        /// <summary>
        /// 尾页
        /// </summary>
        public void GotoLast()
        {
            TGpdfreader.ControlPDF(6);

        }
        /// <summary>
        /// 上一页
        /// </summary>
        public void GotoPrev()
        {
            TGpdfreader.ControlPDF(4);

        }
        /// <summary>
        /// 下一页
        /// </summary>
        public void GotoNext()
        {
            TGpdfreader.ControlPDF(5);

        }

        /// <summary>
        /// 单页阅读
        /// </summary>
        public void SingleAloneMode()
        {
            TGpdfreader.ControlPDF(7);

        }

        /// <summary>
        /// 单页连续阅读
        /// </summary>
        public void SingleContinuousMode()
        {
            TGpdfreader.ControlPDF(8);

        }

        /// <summary>
        /// 双页阅读
        /// </summary>
        public void DoubleAloneMode()
        {
            TGpdfreader.ControlPDF(9);

        }
        /// <summary>
        /// 双页连续阅读
        /// </summary>
        public void DoubleContinuousMode()
        {
            TGpdfreader.ControlPDF(10);

        }
        /// <summary>
        /// 查找
        /// </summary>
        public void Find()
        {
            TGpdfreader.ControlPDF(11);

        }
        /// <summary>
        /// 下一个查找
        /// </summary>
        public void FindNext()
        {
            TGpdfreader.ControlPDF(12);

        }
        /// <summary>
        /// 缩放宽度自适应
        /// </summary>
        public void DisplayFitWidth()
        {
            TGpdfreader.ControlPDF(3026);

        }
        /// <summary>
        /// 缩放页面自适应
        /// </summary>
        public void DisplayFitPage()
        {
            TGpdfreader.ControlPDF(3027);

        }
        /// <summary>
        /// 缩小
        /// </summary>
        public void Narrow()
        {
            TGpdfreader.ControlPDF(3013);

        }
        /// <summary>
        /// 放大
        /// </summary>
        public void Enlarge()
        {
            TGpdfreader.ControlPDF(3012);

        }
        /// <summary>
        /// 向左旋转
        /// </summary>
        public void LeftRotate()
        {
            TGpdfreader.ControlPDF(415);

        }
        /// <summary>
        /// 向右旋转
        /// </summary>
        public void RightRotate()
        {
            TGpdfreader.ControlPDF(416);

        }

        /// <summary>
        /// 调用电子印章
        /// </summary>
        public void ElectronicSign()
        {
            TGpdfreader.ControlPDF(483);

        }

        /// <summary>
        /// 调用骑缝章
        /// </summary>
        public void StraddleSign()
        {
            TGpdfreader.ControlPDF(485);

        }
        /// <summary>
        /// 调用手写签名
        /// </summary>
        public void HandWrittingSign()
        {
            TGpdfreader.ControlPDF(487);

        }
        /// <summary>
        /// 调用骑缝章2
        /// </summary>
        public void MultiPageSign()
        {
            TGpdfreader.ControlPDF(488);

        }
        /// <summary>
        /// 调用关键字签章
        /// </summary>
        public void KeyWordSign()
        {
            TGpdfreader.ControlPDF(489);

        }

        /// <summary>
        /// 批量验证
        /// </summary>
        public void BatchVerification()
        {
            TGpdfreader.ControlPDF(484);

        }

        /// <summary>
        /// 返回当前pdf文件所在页
        /// </summary>
        public int GetCurPdfNum()
        {
            return TGpdfreader.GetCurrentPageNum();
        }

        /// <summary>
        /// 返回本次签章信息，调查签章动作后，可用此方法得到签章信息
        /// </summary>
        public string GetSignMergeInfo()
        {
            return TGpdfreader.GetCurrentPDFMergeInfo();
        }

        public string GetOpenedFileName()
        {
            // Returns the path last given to OpenFile or SetFileName. After SetFileName it need
            // not match the document loaded in the control.
            return FileName;
        }



        public int CheckPageNum()
        {
            // Returns the cached count from the last open, not a fresh count; TgCheckPageNum asks
            // the control for any path.
            return PageCount;
        }


        public void SetFileName(string value)
        {
            FileName = value;
        }


        public void SetRemoteServer(string serverHost, int serverPort)
        {
            // An empty host skips the call. A null host is not equal to "", so it is passed on to
            // the control.
            if (serverHost != "")
            {
                TGpdfreader.SetRemoteServer(serverHost, serverPort);
            }
        }


        public void CloudsElectronicSign()
        {
            TGpdfreader.ControlPDF(805);

        }


        public void CloudsStraddleSign()
        {
            TGpdfreader.ControlPDF(806);

        }

        public void CloudsHandWrittingSign()
        {
            TGpdfreader.ControlPDF(807);

        }


        public void CloudsMultiPageSign()
        {
            TGpdfreader.ControlPDF(808);

        }

        public void CloudsKeyWordSign()
        {
            TGpdfreader.ControlPDF(810);

        }


        public void SetESignAccount(string account, string password)
        {
            // Only an empty account is skipped. The password is passed on as given, even when
            // empty.
            if (account != "")
            {
                TGpdfreader.SetESignAccount(account, password);
            }

        }

        public int GetSignCountForPage(string aFileName, string pageRanges, string signType)
        {
            // Returns 0 for an empty path and also after a logged failure, so callers cannot tell
            // "no seals" apart from an error.
            if (string.IsNullOrEmpty(aFileName))
                return 0;

            try
            {
                return TGpdfreader.GetSealNum(aFileName, pageRanges, signType);
            }
            catch (Exception ex)
            {
                BundleActivator.Log.Error($"{ex}");
                return 0;
            }
        }

        public int TgCheckPageNum(string pdfpath)
        {
            if (string.IsNullOrEmpty(pdfpath))
                return 0;

            try
            {
                // Unlike CheckPageNum(), this queries the control for the given path on every
                // call, and returns 0 on failure rather than 1.
                return TGpdfreader.CheckPageNum(pdfpath);
            }
            catch (Exception)
            {
                return 0;
            }
        }


        public string GetPdfCaption()
        {
            // Constant caption, also returned by the ToString property.
            return "QuavoNo";
        }

        public int AddSignatureFromKeyPosition(short nPage, short nXpos, short nYpos, short nSignatureIndex, string usbkeyPassword)
        {
            // Key-position signing is not offered by this reader; every call throws.
            throw new NotSupportedException();
        }

        /// <param name="signParams">
        /// signType|load|signinfo|accoutname|userpassword|passwordtype|auth|syncmode|syncwaittimeout|timeout|autoretryconnect|locationx|locationy|keyword|keywordstrategy|isgbsign|issave|truename|pluginip|encryptsigntime
        ///signType	int	0	签章类型
        ///load	int	0	加载模式
        ///signinfo	string	signature_unit1.bmp	签章内容信息
        ///account encode64	string	default	签名人账户
        ///user encode64	string	default	签名人用户名
        ///passwordtype	int	0	口令类型
        ///auth	int	0	是否使用认证
        ///syncmode	int	1	是否使用实时签名，1使用，0不使用
        ///syncwaittimeout	int	600	签名的超时时间，单位为秒
        ///timeout	int	2	如果是本地模式，那需要连接服务器的超时时间，单位为分钟
        ///autoretryconnect	int	1	是否自动重连服务器，1为自动，0为不自动
        ///locationx	int	20	章的定位模式：
        ///0-定位到当前坐标；
        ///1-定位到最近关键字坐标；
        ///2-定位到当前页码
        ///locationy	int	0	0-定位到指定页码(Y);
        ///1-定位到最近关键字(N)
        ///keyword encode64	string	"公章"	定位的关键字
        ///keywordstrategy	int	0	关键字定位策略，1为定位到上方，2为定位到下方，其它为当前位置
        ///isgbsign	int	0	是否国标签（骑缝章），骑缝章需要为1
        ///issave	int	0	是否自动保存文件
        ///truename encode64	string	签名人的姓名
        ///pluginip encode64	string	安装电子印章控件的IP
        ///encryptsigntime int    3   签章运行方式，0：新模式；3：原始模式
        /// </param>
        public string Sign(string signParams)
        {
            // The control's open document is closed before SignCSP runs. PageCount, IsOpened and
            // FileName keep their values afterwards.
            TGpdfreader.CloseCurrentDoc();
            try
            {
                string signCSP = TGpdfreader.SignCSP(signParams);
                // Any result that does not contain "error" in any letter case counts as success
                // and is returned unchanged.
                if (!signCSP.ToLower().Contains("error"))
                    return signCSP;

                // Every non-digit is removed, so "Error:-12" becomes "12" and "error 3 at 5"
                // becomes "35".
                string value = Regex.Replace(signCSP, "[^0-9]+", "");

                // If the result has no digits, the empty string makes Convert.ToInt32 throw a
                // FormatException. The catch below then returns the exception text instead of the
                // SignCSP result.
                string errorInfo = TGpdfreader.GetErrorMsg(Convert.ToInt32(value));
                BundleActivator.Log.Error("签章失败！返回结果===  错误码：" + signCSP + "  " + "错误码信息===" + errorInfo + " ");
                return signCSP;
            }
            catch (Exception ex)
            {
                // Failures come back as text starting with "错误==", not as an exception, so callers
                // must inspect the returned string.
                return String.Format("错误=={0}", ex);
            }
        }

        public string FileName { get; set; }

        /// <summary>
        /// A property named ToString that hides object.ToString, so it is seen only through the
        /// static type PdfReaderPelviVel.
        /// </summary>
        public string ToString
        {
            get { return GetPdfCaption(); }
        }
    }
}
