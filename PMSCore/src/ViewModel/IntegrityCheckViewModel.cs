/*
 * Runs an integrity check over the project data of the active main window and collects each
 * problem found as a bindable error row, grouped by a module token. CheckStringAndFile is the
 * entry point. It writes a hardware fingerprint into the summary configuration and copies
 * extracted files into the working folder. It then checks required and ID-number summary fields,
 * the attached files listed in the directory tree, and the bid-letter values, appending findings
 * to ErrorMessages. It sets fileDirectoryPath and attachmentList before the recursive
 * DiguiNodesAndNode reads them, so that recursion relies on this earlier setup. Errormessage and
 * AddList are the group and row types a view binds to, and DoubleClick broadcasts a chosen row
 * through the DevExpress messenger.
 */
using DevExpress.Mvvm;
using ServiceContract.drarolia;
using ServiceContract.drarolia.BidLletter.XmlHelp;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.InputSS;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.tb;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;

namespace PMSCore.ViewModel
{
    /// <summary>
    /// Only the constructor assigns ErrorMessages, so results persist between calls: each call of
    /// CheckStringAndFile appends to the groups and rows left by earlier calls.
    /// </summary>
    public class IntegrityCheckViewModel : ViewModelBase
    {
        private List<Errormessage> _errorMessages;
        /// <summary>
        /// Filled once in the constructor from the input command service; CheckStringAndFile looks
        /// up the input interface's LockToken here to decide whether an action can run.
        /// </summary>
        public Dictionary<string, Action> InputAction;
        private Errormessage _selectItem;
        /// <summary>
        /// Assigning a new list raises a change notification, but the checks only call Add on the
        /// existing List&lt;T&gt;, which raises no collection events, so a bound view sees new
        /// groups only when the property is reassigned.
        /// </summary>
        public List<Errormessage> ErrorMessages
        {
            get
            {
                return _errorMessages;
            }

            set
            {
                _errorMessages = value;
                this.RaisePropertyChanged("ErrorMessages");
            }
        }

        /// <summary>
        /// Bindable selection; assigning it raises SelectItem change notification for the view.
        /// </summary>
        public Errormessage SelectItem
        {
            get
            {
                return _selectItem;
            }

            set
            {
                _selectItem = value;
                this.RaisePropertyChanged("SelectItem");
            }
        }
        /// <summary>
        /// Refreshed from the data context on every CheckStringAndFile; when it is null the lock
        /// action lookup is skipped entirely.
        /// </summary>
        private InputInterface _inputInterface { get; set; }
        /// <summary>
        /// Caches all input actions once, keyed by token, and starts with an empty result list so
        /// the Find calls in the checks never run on null.
        /// </summary>
        public IntegrityCheckViewModel()
        {
            PMSPlatFrameWork.ui.IInputCommand inputCommand = PlatFormHelper.GetInputCommandSvr(BundleActivator.BundleContext);
            InputAction = inputCommand.GetAllAction();
            ErrorMessages = new List<Errormessage>();
        }

        /// <summary>
        /// Relays the clicked row to every messenger recipient registered for AddList; obj is cast
        /// with as, so any other type is sent as a null AddList.
        /// </summary>
        public void DoubleClick(object obj)
        {
            AddList addList = obj as AddList;
            Messenger.Default.Send(addList);
        }

        /// <summary>
        /// Folder that attachment file names are resolved against; until CheckStringAndFile sets
        /// it, Path.Combine with this empty string yields the bare file name, relative to the
        /// current directory.
        /// </summary>
        private string fileDirectoryPath = "";
        /// <summary>
        /// Set from the configuration in CheckStringAndFile before the directory loop, because
        /// DiguiNodesAndNode matches node Text and Hint against this list.
        /// </summary>
        private List<Attachment> attachmentList = new List<Attachment>();
        /// <summary>
        /// Returns true when ErrorMessages holds at least one group after all checks, and false
        /// when there is no main window or it is not an ITbConsole, in which case nothing is
        /// checked or written.
        /// </summary>
        public bool CheckStringAndFile()
        {
            bool flag = false;
            var mainWindow = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            if (mainWindow != null)
            {
                var mainTbWindow = mainWindow as ITbConsole;
                if (mainTbWindow == null)
                {
                    return flag;
                }
                fileDirectoryPath = mainTbWindow.TbDataContext.TemporaryPath;
                _inputInterface = mainTbWindow.TbDataContext.InputInterfaceConfig;
                var _tbIputSsSvr = BundleActivator.BundleContext.GetServiceReference<IIputSs>();
                var _syphoneEvent = BundleActivator.BundleContext.GetService<IIputSs>(_tbIputSsSvr);
                // Runs only when no lock number is known yet, and only if the configured LockToken
                // has a registered action; the lock number is read afterwards when the fingerprint
                // is built, so any value the action stores there is included.
                if (string.IsNullOrEmpty(AppHelper.LockNumber))
                {
                    if (_inputInterface != null)
                        if (InputAction.ContainsKey(_inputInterface.LockToken))
                        {
                            InputAction[_inputInterface.LockToken]?.Invoke();
                        }
                }
                // Finds the hardware-info item inside the first item group of the summary title
                // whose token is NodeTokenTb; a null result leads to a new item being added to
                // that same group below.
                var xmxx = mainTbWindow.TbDataContext.Configuration.Summarys.SummaryTitleList?.Find(a => a.Token.Equals(PmsConsts.NodeTokenTb)).SummaryItemList[0].SummaryItemList?.Find(a => a.Token.Equals(PmsConsts.TokenHardWareInfo));
                var CpuId = WmiHelper.GetCpuId();
                var BaseBoardSn = WmiHelper.GetBaseBoardSn();
                var DiskDriverId = WmiHelper.GetDiskDriverId();
                var MacAddress = WmiHelper.GetMacAddress();
                // Fingerprint is five fields joined by semicolons in a fixed order (CPU, board,
                // disk, MAC, lock number); with an empty lock number it ends in a trailing ";".
                var value = CpuId + ";" + BaseBoardSn + ";" + DiskDriverId + ";" + MacAddress + ";" + AppHelper.LockNumber;
                if (xmxx == null)
                {
                    // The new item is added as not required and not visible, so it is stored in
                    // the configuration without appearing as an editable summary field.
                    mainTbWindow.TbDataContext.Configuration.Summarys.SummaryTitleList?.Find(a => a.Token.Equals(PmsConsts.NodeTokenTb)).SummaryItemList[0].SummaryItemList?.Add(new SummaryItem() { Token = PmsConsts.TokenHardWareInfo, Text = PmsConsts.TokenHardware, Value = value, Kind = "string", Required = "0", Visible = "0", IsReadOnly = "0", DisplayName = PmsConsts.TbSummaryItemDisplayName });
                }
                else
                {
                    xmxx.Value = value;
                }
                // The fingerprint is still written above; an error row is added only when all four
                // hardware reads return the exact string "unknown", so one failed read alone
                // raises nothing.
                if (CpuId.Equals("unknown") && BaseBoardSn.Equals("unknown") && DiskDriverId.Equals("unknown") && MacAddress.Equals("unknown")) {
                    // Find-or-create pattern used throughout: reuse the group with this ModelToken
                    // if one exists, otherwise add a new group with an empty collection, then
                    // append a row to it.
                    var erroritem = ErrorMessages.Find(a => a.ModelToken.Equals(PmsConsts.TokenHardware));
                    if (erroritem == null)
                    {
                        erroritem = new Errormessage()
                        {
                            ModelToken = PmsConsts.TokenHardware,
                            AddLists = new ObservableCollection<AddList>()
                        };
                        ErrorMessages.Add(erroritem);
                    }
                    erroritem.AddLists.Add(new AddList()
                    {
                        Contents = PmsConsts.TokenHardware,
                        Message = "硬件信息获取失败",
                        ModelToken = PmsConsts.TokenHardware
                    });
                }
                // Copies the extracted folder into the working folder before the file-existence
                // checks, so files that exist only under the app temp copy count as present.
                var zbsfilepath = Path.Combine(AppHelper.AppTempCopeDir, PmsConsts.ZbsUnZipPath);
                if (Directory.Exists(zbsfilepath))
                {
                    AppHelper.CopyFolder(zbsfilepath, fileDirectoryPath);
                }
                // 控制的标签页是否需要必填的报错
                foreach (var item in mainTbWindow.TbDataContext.Configuration.Summarys.SummaryTitleList)
                {
                    // Only the summary title with SummaryTitleTbToken is checked, and only the
                    // first group of its item list; items in later groups are not visited.
                    if (item.Token.Equals(PmsConsts.SummaryTitleTbToken))
                    {
                        foreach (var subitem in item.SummaryItemList[0].SummaryItemList)
                        {
                            // Required is compared as the string "1"; any other value, including
                            // "true", leaves the field optional. Each empty required field adds
                            // its own row, without de-duplication.
                            if (subitem.Required.Equals("1"))
                            {
                                if (string.IsNullOrEmpty(subitem.Value))
                                {
                                    var erroritem = ErrorMessages.Find(a => a.ModelToken.Equals(PmsConsts.TokenModuleXmxx));
                                    if (erroritem == null)
                                    {
                                        erroritem = new Errormessage()
                                        {
                                            ModelToken = PmsConsts.TokenModuleXmxx,
                                            AddLists = new ObservableCollection<AddList>()
                                        };
                                        ErrorMessages.Add(erroritem);
                                    }
                                    erroritem.AddLists.Add(new AddList()
                                    {
                                        Contents = subitem.Text,
                                        Message = PmsConsts.CheckMessageGcxx,
                                        ModelToken = PmsConsts.TokenModuleXmxx
                                    });
                                }
                            }
                            // Project-name consistency is checked only when a project name was
                            // loaded into the data context; an empty one skips this comparison for
                            // every item.
                            if (!string.IsNullOrEmpty(mainTbWindow.TbDataContext.QdProjectName))
                            {
                                if (subitem.Token.Equals(PmsConsts.TokenZbProjectName))
                                {
                                    // string.Equals is ordinal and case-sensitive, so a name that
                                    // differs only in case or surrounding spaces is reported as a
                                    // mismatch.
                                    if (!string.Equals(subitem.Value, mainTbWindow.TbDataContext.QdProjectName))
                                    {
                                        var erroritem = ErrorMessages.Find(a => a.ModelToken.Equals(PmsConsts.TokenModuleXmxx));
                                        if (erroritem == null)
                                        {
                                            erroritem = new Errormessage()
                                            {
                                                ModelToken = PmsConsts.TokenModuleXmxx,
                                                AddLists = new ObservableCollection<AddList>()
                                            };
                                            ErrorMessages.Add(erroritem);
                                        }
                                        erroritem.AddLists.Add(new AddList()
                                        {
                                            Contents = subitem.Text,
                                            Message = PmsConsts.CheckProject,
                                            ModelToken = PmsConsts.TokenModuleXmxx
                                        });
                                    }
                                }
                            }
                            // These four tokens mark fields holding ID numbers; an empty value is
                            // allowed and only non-empty values go through CheckIdCard.
                            if (subitem.Token.Equals("TB_Prj_ManagerIdNo") || subitem.Token.Equals("TB_Prj_AgentIDNumber") 
                                || subitem.Token.Equals("TB_Prj_AgentIDNo") || subitem.Token.Equals("TB_Prj_Manager_IdNo"))
                            {
                                if (!string.IsNullOrEmpty(subitem.Value))
                                {
                                    var erroritem = ErrorMessages.Find(a => a.ModelToken.Equals(PmsConsts.TokenModuleXmxx));
                                    if (!CheckIdCard(subitem.Value))
                                    {
                                        if (erroritem == null)
                                        {
                                            erroritem = new Errormessage()
                                            {
                                                ModelToken = PmsConsts.TokenModuleXmxx,
                                                AddLists = new ObservableCollection<AddList>()
                                            };
                                            ErrorMessages.Add(erroritem);
                                        }
                                        erroritem.AddLists.Add(new AddList()
                                        {
                                            Contents = subitem.Text,
                                            Message = PmsConsts.CheckIdCard,
                                            ModelToken = PmsConsts.TokenModuleXmxx
                                        });
                                    }
                                }
                            }
                        }
                    }
                }
                // attachmentList must be set here, before the directory loop, because
                // DiguiNodesAndNode called from that loop reads this field.
                attachmentList = mainTbWindow.TbDataContext.Configuration.Attachments.AttachmentList;
                foreach (var item in mainTbWindow.TbDataContext.Configuration.FileDirectorys.DirectoryList)
                {
                    // For the BusToken directory only the presence of an attachment whose Token
                    // equals each node's Hint is checked, not the file on disk; the attachment
                    // loop below covers file existence.
                    if (item.Token.Equals(PmsConsts.BusToken))
                    {
                        foreach (var subitem in item.NodesList)
                        {
                            foreach (var bitem in subitem.NodeList)
                            {
                                // No de-duplication here, so two nodes sharing a Hint without a
                                // matching attachment produce two rows.
                                if (attachmentList.Find(a => a.Token.Equals(bitem.Hint)) == null)
                                {
                                    //返回错误
                                    var erroritem = ErrorMessages.Find(a => a.ModelToken.Equals(PmsConsts.TokenFileInformation));
                                    if (erroritem == null)
                                    {
                                        erroritem = new Errormessage()
                                        {
                                            ModelToken = PmsConsts.TokenFileInformation,
                                            AddLists = new ObservableCollection<AddList>()
                                        };
                                        ErrorMessages.Add(erroritem);
                                    }
                                    erroritem.AddLists.Add(new AddList()
                                    {
                                        Contents = bitem.Text,
                                        Message = bitem.Text + PmsConsts.CheckMessageImport,
                                        ModelToken = PmsConsts.TokenFileInformation
                                    });
                                }
                            }
                        }
                    }
                    else if (item.Token.Equals(PmsConsts.TecToken))
                    {
                        // For the TecToken directory a single attachment with the same token must
                        // exist and its file must be present in the working folder; the row is
                        // added only once thanks to the Contents check below.
                        var attachment = attachmentList.Find(a => a.Token.Equals(PmsConsts.TecToken));
                        if (attachment == null || !File.Exists(Path.Combine(fileDirectoryPath, attachment.Value)))
                        {
                            var erroritem = ErrorMessages.Find(a => a.ModelToken.Equals(PmsConsts.TokenFileInformation));
                            if (erroritem == null)
                            {
                                erroritem = new Errormessage()
                                {
                                    ModelToken = PmsConsts.TokenFileInformation,
                                    AddLists = new ObservableCollection<AddList>()
                                };
                                ErrorMessages.Add(erroritem);
                            }
                            if (erroritem.AddLists.FirstOrDefault(a => a.Contents.Equals("技术标")) == null)
                            {
                                erroritem.AddLists.Add(new AddList()
                                {
                                    Contents = "技术标",
                                    Message = "技术标" + PmsConsts.CheckMessageImport,
                                    ModelToken = PmsConsts.TokenFileInformation
                                });
                            }
                        }
                    }
                    else
                    {
                        // Any other directory is walked recursively from each top-level Nodes.
                        foreach (var subitem in item.NodesList)
                        {
                            DiguiNodesAndNode(subitem);
                        }
                    }
                }

                // isInfo stays true when no HasqdToken entry exists; it becomes false only when
                // the entry exists with a value other than "1", e.g. "0" or "".
                var hasqdadd = mainTbWindow.TbDataContext.Configuration.Adds.AddList.Find(a => a.Token.Equals(PmsConsts.HasqdToken));
                bool isInfo = true;
                if (hasqdadd != null)
                {
                    if (!hasqdadd.Value.Equals("1"))
                    {
                        isInfo = false;
                    }
                }
                foreach (var item in mainTbWindow.TbDataContext.Configuration.Attachments.AttachmentList)
                {
                    // When isInfo is false, attachments whose file name contains ZbBoq are not
                    // required to exist.
                    if (!isInfo)
                    {
                        if (item.Value.Contains(PmsConsts.ZbBoq))
                        {
                            continue;
                        }
                    }

                    // TecToken attachments are skipped because the directory loop above already
                    // checked that file.
                    if (item.Token.Equals(PmsConsts.TecToken))
                    {
                        continue;
                    }
                    var filepath = Path.Combine(fileDirectoryPath, item.Value);
                    if (!File.Exists(filepath))
                    {
                        var erroritem = ErrorMessages.Find(a => a.ModelToken.Equals(PmsConsts.TokenFileInformation));
                        if (erroritem == null)
                        {
                            erroritem = new Errormessage()
                            {
                                ModelToken = PmsConsts.TokenFileInformation,
                                AddLists = new ObservableCollection<AddList>()
                            };
                            ErrorMessages.Add(erroritem);
                        }
                        // Business attachments are labelled with a fixed display name and all
                        // others with their raw token; the label doubles as the de-duplication
                        // key, so a file already reported under that label is not added again.
                        var token = item.Token.Equals(PmsConsts.BusToken) ? "商务标" : item.Token;
                        if (erroritem.AddLists.FirstOrDefault(a => a.Contents.Equals(token)) == null)
                        {
                            erroritem.AddLists.Add(new AddList()
                            {
                                Contents = token,
                                Message = token + PmsConsts.CheckMessageImport,
                                ModelToken = PmsConsts.TokenFileInformation
                            });
                        }
                    }
                }

                // Bid-letter consistency check: for every node whose token is exactly "投标函",
                // compares values in the bid-letter template configuration with the matching
                // project summary fields.
                foreach (var item in mainTbWindow.TbDataContext.Configuration.FileDirectorys.DirectoryList)
                {
                    foreach (var subitem in item.NodesList)
                    {
                        foreach (var nodeItem in subitem.NodeList)
                        {
                            if (!nodeItem.Token.Equals("投标函"))
                                continue;
                            // The node is checked only if an attachment whose Token equals the
                            // node's Hint exists; its file is not opened here.
                            var attr = mainTbWindow.TbDataContext.Configuration.Attachments.AttachmentList.FirstOrDefault(tbhitem => tbhitem.Token.Equals(nodeItem.Hint));
                            if (attr == null)
                            {
                                continue;
                            }
                            // The template configuration is read from the temporary path, and the
                            // whole comparison is silently skipped when that file is missing or
                            // fails to load.
                            var xmlTbhConfigPath = Path.Combine(mainTbWindow.TbDataContext.TemporaryPath, PmsConsts.BidLletterConfig);
                            if (!File.Exists(xmlTbhConfigPath))
                            {
                                continue;
                            }
                            var customBidLletterNode = CustomBidLletterHelper.LoadReportConfig(xmlTbhConfigPath);
                            if (customBidLletterNode == null)
                            {
                                continue;
                            }
                            foreach (BidLletterReport reportItem in customBidLletterNode.BidLletterReports)
                            {
                                if (!reportItem.FileName.Equals("投标函模板"))
                                    continue;
                                foreach (ServiceContract.drarolia.BidLletter.XmlHelp.AttributeItem bidLetterAttributeItem in reportItem.AttributeItems)
                                {
                                    // Summary values are taken from the first group of the title
                                    // with token "tb", and an attribute with no summary item of
                                    // the same token is skipped.
                                    var sum = mainTbWindow.TbDataContext.Configuration.Summarys.SummaryTitleList.FirstOrDefault(sumitem => sumitem.Token.Equals("tb"));
                                    var sumItem = sum.SummaryItemList[0].SummaryItemList.FirstOrDefault(a => a.Token.Equals(bidLetterAttributeItem.Attribute));
                                    if (sumItem == null)
                                    {
                                        continue;
                                    }
                                    // The price attribute has "元" stripped before comparing, e.g.
                                    // "1000元" becomes "1000"; this changes the loaded object in
                                    // place, so the stripped text also appears in the row below.
                                    if (bidLetterAttributeItem.Attribute.Equals("TB_Prj_BidderPrice"))
                                    {
                                        bidLetterAttributeItem.Value = bidLetterAttributeItem.Value.Replace("元", "");
                                    }
                                    // Exact ordinal comparison: "1000.00" against a summary value
                                    // of "1000" counts as a mismatch.
                                    if (string.Equals(sumItem.Value, bidLetterAttributeItem.Value))
                                    {
                                        continue;
                                    }
                                    var erroritem = ErrorMessages.Find(a => a.ModelToken.Equals(PmsConsts.TokenFileInformation));
                                    if (erroritem == null)
                                    {
                                        erroritem = new Errormessage()
                                        {
                                            ModelToken = PmsConsts.TokenFileInformation,
                                            AddLists = new ObservableCollection<AddList>()
                                        };
                                        ErrorMessages.Add(erroritem);
                                    }
                                    if (erroritem.AddLists.FirstOrDefault(a => a.Contents.Equals(bidLetterAttributeItem.Name)) == null) {
                                        erroritem.AddLists.Add(new AddList()
                                        {
                                            Contents = reportItem.FileName + "-" + sumItem.Text + "：" + bidLetterAttributeItem.Value+"\r\n项目信息-"+ sumItem.Text + "：" + sumItem.Value,
                                            Message = reportItem.FileName + "-" + sumItem.Text + "与项目信息不一致",
                                            ModelToken = PmsConsts.TokenTbhInformation
                                        });
                                    }     
                                }
                            }
                        }
                    }
                }
                // Counts groups rather than rows, and because ErrorMessages is never cleared,
                // groups from an earlier call also make this return true.
                if (ErrorMessages.Count > 0)
                {
                    flag = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// Walks one Nodes subtree depth-first. Document, PDF, Bzsm and Tbh nodes must have an
        /// attachment whose file exists under fileDirectoryPath, and both that path and
        /// attachmentList come from the last CheckStringAndFile.
        /// </summary>
        public void DiguiNodesAndNode(Nodes nodes)
        {
            foreach (var nodesItem in nodes.NodeList)
            {
                if (nodesItem.Token.Equals(PmsConsts.TokenModuleDoc) || nodesItem.Token.Equals(PmsConsts.TokenModulePdf)
                            || nodesItem.Token.Equals(PmsConsts.TokenModuleBzsm) || nodesItem.Token.Equals(PmsConsts.TokenModuleTbh))
                {
                    // Text is tried first and Hint only as a fallback, so a node whose Text
                    // happens to equal another attachment's token is checked against that
                    // attachment's file.
                    var attachment = attachmentList.Find(a => a.Token.Equals(nodesItem.Text));
                    if (attachment == null)
                        attachment = attachmentList.Find(a => a.Token.Equals(nodesItem.Hint));
                    if (attachment == null || !File.Exists(Path.Combine(fileDirectoryPath, attachment.Value)))
                    {
                        var erroritem = ErrorMessages.Find(a => a.ModelToken.Equals(PmsConsts.TokenFileInformation));
                        if (erroritem == null)
                        {
                            erroritem = new Errormessage()
                            {
                                ModelToken = PmsConsts.TokenFileInformation,
                                AddLists = new ObservableCollection<AddList>()
                            };
                            ErrorMessages.Add(erroritem);
                        }
                        // One row per node Text; a second node with the same Text that also lacks
                        // its file adds nothing.
                        if (erroritem.AddLists.FirstOrDefault(a => a.Contents.Equals(nodesItem.Text)) == null)
                        {
                            erroritem.AddLists.Add(new AddList()
                            {
                                Contents = nodesItem.Text,
                                Message = nodesItem.Text + PmsConsts.CheckMessageImport,
                                ModelToken = PmsConsts.TokenFileInformation
                            });
                        }
                    }
                }
                // Document and PDF nodes are treated as leaves and their children are never
                // visited; Bzsm, Tbh and every other node continue into NodesList.
                if (nodesItem.Token.Equals(PmsConsts.TokenModulePdf) || nodesItem.Token.Equals(PmsConsts.TokenModuleDoc))
                {
                    continue;
                }
                foreach (var subitem in nodesItem.NodesList)
                {
                    DiguiNodesAndNode(subitem);
                }
            }
        }

        /// <summary>
        /// 身份证号码验证
        /// </summary>
        /// <param name="idNumber">
        /// 身份证号码
        /// 15位的：1-2省、3-4市、5-6区、7-12出身年月日、13-15顺序号
        /// 18位的：1-2省、3-4市、5-6区、7-14出身年月日、15-17顺序号、18校检码
        /// 15位的身份证编码首先把出生年扩展为4位，简单的就是增加一个19或18,这样就包含了所有1800-1999年出生的人;
        /// 2000年后出生的肯定都是18位的了没有15位的身份编码规则是：
        /// 666-18位身份证编码公式。666=2*9+4*7+6*10+5*5+8*8+7*4+9*2
        /// 429-将身份证编码前6位与19或18拼接在一起（如371481+19 = 37148119或371481+18 = 37148118）
        /// 最后+666得到665或662 ，
        /// 662-余数0~10对应的关系为1,0,X,9,8,7,6,5,4,3,2
        /// </param>
        /// <returns></returns>
        public bool CheckIdCard(string idNumber)
        {
            // Dispatches on length alone: 18 characters use the check-digit rules, 15 the older
            // format without a check digit, and any other length, including the empty string, is
            // rejected.
            if (idNumber.Length == 18)
            {
                return CheckIdCard18(idNumber);
            }
            else if (idNumber.Length == 15)
            {
                return CheckIdCard15(idNumber);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 18位身份证号码验证
        /// </summary>
        /// <param name="idNumber"></param>
        /// <returns></returns>
        private bool CheckIdCard18(string idNumber)
        {
            // Three numeric gates: the first 17 characters must parse as a long of at least 10^16,
            // which rejects signs and spaces there and a leading zero, and the whole string with x
            // or X replaced by 0 must parse too, so only the last character may be a letter.
            long n = 0;
            if (long.TryParse(idNumber.Remove(17), out n) == false
                || n < Math.Pow(10, 16) || long.TryParse(idNumber.Replace('x', '0').Replace('X', '0'), out n) == false)
            {
                return false;//数字验证
            }
            // Separating the codes with 'x' means a two-digit prefix can only match a whole entry,
            // never a pair straddling two entries, because the prefix is already known to be
            // digits.
            const string address = "11x22x35x44x53x12x23x36x45x54x13x31x37x46x61x14x32x41x50x62x15x33x42x51x63x21x34x43x52x64x65x71x81x82x91";
            if (address.IndexOf(idNumber.Remove(2), StringComparison.Ordinal) == -1)
            {
                return false;//省份验证
            }
            // Characters 7 to 14 become a dashed date, e.g. "20000229" becomes "2000-02-29";
            // DateTime.TryParse then rejects impossible dates such as "2001-02-29".
            string birth = idNumber.Substring(6, 8).Insert(6, "-").Insert(4, "-");
            DateTime time = new DateTime();
            if (DateTime.TryParse(birth, out time) == false)
            {
                return false;
            }
            // Lookup from remainder to expected check character, with index 2 mapping to
            // lower-case x; the input's last character is lower-cased before comparing, so "X"
            // also passes.
            string[] arrVarifyCode = ("1,0,x,9,8,7,6,5,4,3,2").Split(',');
            string[] Wi = ("7,9,10,5,8,4,2,1,6,3,7,9,10,5,8,4,2").Split(',');
            char[] Ai = idNumber.Remove(17).ToCharArray();
            int sum = 0;
            for (int i = 0; i < 17; i++)
            {
                // Weighted sum of the first 17 digits; int.Parse on each character is safe here
                // because the numeric gate above already proved they are digits.
                sum += int.Parse(Wi[i]) * int.Parse(Ai[i].ToString());
            }
            int y = -1;
            // Only the remainder is used; for example a sum of 101 gives 101 mod 11 = 2, so the
            // last character must be x.
            Math.DivRem(sum, 11, out y);
            if (arrVarifyCode[y] != idNumber.Substring(17, 1).ToLower())
            {
                return false;//校验码验证
            }
            return true;//符合GB11643-1999标准
        }

        /// <summary>
        /// 15位身份证号码验证
        /// </summary>
        /// <param name="idNumber"></param>
        /// <returns></returns>
        private bool CheckIdCard15(string idNumber)
        {
            // The whole 15-character string must be digits forming a number of at least 10^14,
            // which rejects a leading zero and a leading sign or space.
            long n = 0;
            if (long.TryParse(idNumber, out n) == false || n < Math.Pow(10, 14))
            {
                return false;//数字验证
            }
            const string address = "11x22x35x44x53x12x23x36x45x54x13x31x37x46x61x14x32x41x50x62x15x33x42x51x63x21x34x43x52x64x65x71x81x82x91";
            if (address.IndexOf(idNumber.Remove(2), StringComparison.Ordinal) == -1)
            {
                return false;//省份验证
            }
            // Characters 7 to 12 become a two-digit-year date, e.g. "850312" becomes "85-03-12",
            // parsed under the current culture; the format has no check digit, so this is the
            // final test.
            string birth = idNumber.Substring(6, 6).Insert(4, "-").Insert(2, "-");
            DateTime time = new DateTime();
            if (DateTime.TryParse(birth, out time) == false)
            {
                return false;//生日验证
            }
            return true;//符合15位身份证标准
        }
    }

    /// <summary>
    /// One group of error rows that share a ModelToken, created on demand by the find-or-create
    /// steps in the check; its rows notify a bound view on each Add because they are held in an
    /// ObservableCollection.
    /// </summary>
    public class Errormessage : ViewModelBase
    {
        private ObservableCollection<AddList> _addLists;
        public string ModelToken { get; set; }
        /// <summary>
        /// Replacing the collection raises AddLists change notification, while adding rows is
        /// reported by the ObservableCollection itself.
        /// </summary>
        public ObservableCollection<AddList> AddLists
        {
            get
            {
                return _addLists;
            }

            set
            {
                _addLists = value;
                this.RaisePropertyChanged("AddLists");
            }
        }
    }

    /// <summary>
    /// One error row: Contents names the field or file and serves as the de-duplication key in the
    /// file checks, and Message is the text shown to the user; changes to these auto-properties
    /// raise no notifications.
    /// </summary>
    public class AddList : ViewModelBase
    {
        public string Contents { get; set; }
        public string Message { get; set; }
        public string ModelToken { get; set; }
    }

    /// <summary>
    /// Bindable node description with id, token, text, hint, URI, display name and picture path;
    /// its auto-properties raise no change notifications.
    /// </summary>
    class ListViewNode : ViewModelBase
    {
        public int Id { get; set; }
        public string Token { get; set; }
        public string Text { get; set; }
        public string Hint { get; set; }
        public string Uri { get; set; }
        public string DisplayName { get; set; }
        public string PicPath { get; set; }
    }
}
