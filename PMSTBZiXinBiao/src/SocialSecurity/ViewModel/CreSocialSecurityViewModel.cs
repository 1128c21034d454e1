/*
 * Backs an editable grid of project team members: it loads saved rows from an XML file in the
 * module's temporary folder, lets the user add, insert and delete rows, checks ID numbers and
 * unified social credit codes, and writes the rows back as XML. Init must run first, after
 * TbModuleContext is set, because it reads the temporary path and the team config, builds the
 * shared station list and fills CreSocialSecurityList. Each row command renumbers Idx from 1 after
 * it changes the list. SaveTheGeneratedContent validates the rows, builds a ProjectTeamInfocfg
 * with SaveContCext, serializes it and registers an attachment. Dispose writes the same file again
 * on close when every row is valid, and BuildDataSet splits a ProjectTeamInfocfg into two DataSets
 * by Type.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.Text;
using System.Windows.Controls;
using System.Collections.Generic;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia;
using DevExpress.Xpf.Bars;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using WPF.PMSUI.views;
using PMSTBZiXinBiao.SocialSecurity.Model;
using ServiceContract.drarolia.tb;
using PMSTBZiXinBiao.DataHelper;

namespace PMSTBZiXinBiao.SocialSecurity.ViewModel
{ 
    /// <summary>
    /// 报表viewModel类
    /// </summary>
    public class CreSocialSecurityViewModel : DevExpress.Mvvm.ViewModelBase 
    {
        #region 属性
        /// <summary>
        /// Must be assigned before Init is called, because Init and SaveTheGeneratedContent reach
        /// the data context, its temporary path and its attachment list through it without a null
        /// check.
        /// </summary>
        public ITbModuleContext TbModuleContext { get; set; }
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 临时路径
        /// </summary>
        private string TemporaryPath { get; set; }

        /// <summary>
        /// Init sets this to false when it starts and to true only after loading ends without an
        /// exception. Dispose checks it so that a list that failed to load, or was never loaded,
        /// cannot overwrite the saved file.
        /// </summary>
        private bool _initCompleted;

        private CreSocialSecurityDataOrigin _creselectItem;

        /// <summary>
        /// 选中行
        /// </summary>
        public CreSocialSecurityDataOrigin CreSelectItem
        {
            get { return _creselectItem; }
            set
            {
                _creselectItem = value;
                RaisePropertyChanged("CreSelectItem");
            }
        }

        private ObservableCollection<CreSocialSecurityDataOrigin> _creSocialSecurityList;
        /// <summary>
        /// 报表数据集
        /// </summary>
        public ObservableCollection<CreSocialSecurityDataOrigin> CreSocialSecurityList
        {
            get { return _creSocialSecurityList; }
            set
            {
                // Replacing the whole collection raises a change notice so the grid rebinds; rows
                // added later are reported by the collection itself.
                _creSocialSecurityList = value;
                RaisePropertiesChanged("CreSocialSecurityList");
            }
        }
        /// <summary>
        /// Init replaces this with the config read from AppHelper.PrjTeamConfigPath. The order of
        /// its TeamInfoConfig list fixes the order of the stations, and each entry's Token is
        /// compared with a saved row's Type as a string and converted back to an int when saving.
        /// </summary>
        public PrjTeamConfig SprjTeamConfig = new PrjTeamConfig();
        /// <summary>
        /// 岗位类型集合
        /// </summary>
        public ObservableCollection<StationCollection> GwCollection = new ObservableCollection<StationCollection>();
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public CreSocialSecurityViewModel()
        {
            
        }
        #endregion

        #region 初始化
        public void Init()
        {
            try
            {
                // Reset first so that if an exception occurs part way through, Dispose stays
                // disabled.
                _initCompleted = false;
                TemporaryPath = TbModuleContext.GetDataContex().TemporaryPath;
                // The list starts empty, so when no saved file exists the grid opens with no rows.
                CreSocialSecurityList = new GalleryCollection<CreSocialSecurityDataOrigin>();
                SprjTeamConfig = ProjectTeamInfoConfigHelper.PrjTeamConfig(AppHelper.PrjTeamConfigPath);
                // The saved file has the file name of AppHelper.ProjectTeamInfoPath but sits in
                // the temporary folder; SaveTheGeneratedContent and Dispose write to this same
                // path.
                string strSaveFilePath = Path.Combine(TemporaryPath, Path.GetFileName(AppHelper.ProjectTeamInfoPath));
                // The attachment entry with the InputSocialText token is taken out of the
                // in-memory configuration when the page opens. SaveTheGeneratedContent adds it
                // back, and saves the data context, only after a successful generation.
                Attachment att = TbModuleContext.GetDataContex().Configuration.Attachments.AttachmentList.FirstOrDefault(a => a.Token.Equals(ServiceContract.drarolia.Consts.PmsConsts.InputSocialText));
                if (att != null)
                {
                    TbModuleContext.GetDataContex().Configuration.Attachments.AttachmentList.Remove(att);
                }
                // Must run before the loop below, because the loop picks each row's station by its
                // position in GwCollection.
                AddGwDataSourse();
                if (File.Exists(strSaveFilePath))
                {
                    ProjectTeamInfocfg pTeamInfo = ProjectTeamInfoHelper.ProjectTeamInfo(strSaveFilePath);
                    // bases is the list position of the row being filled (the list starts empty,
                    // so it equals the count before each Add); idx is the 1-based display number,
                    // so the first saved item becomes position 0 with Idx 1.
                    int bases = 0, idx = 1;
                    foreach (ProjectTeamItemcfg itemcfg in pTeamInfo.ProjectTeamItemcfg)
                    {
                        bool state = true;
                        CreSocialSecurityList.Add(new CreSocialSecurityDataOrigin());
                        CreSocialSecurityList[bases].StationCollection = new GalleryCollection<StationCollection>();
                        // Find returns null when no config entry's Token equals the saved Type as
                        // text, and IndexOf(null) then gives -1.
                        TeamInfoConfig teamInfoConfig = SprjTeamConfig.TeamInfoConfig.Find(x => x.Token.Equals(itemcfg.Type.ToString()));
                        // Every row refers to the same GwCollection instance, so a selected
                        // station object is shared by all rows that pick it.
                        CreSocialSecurityList[bases].StationCollection = GwCollection;
                        if (!itemcfg.State)
                            state = false;
                        CreSocialSecurityList[bases].Idx = idx++;
                        int index = SprjTeamConfig.TeamInfoConfig.IndexOf(teamInfoConfig);
                        // The stations in GwCollection are built by AddGwDataSourse in the same
                        // order as SprjTeamConfig.TeamInfoConfig, so a position in the config list
                        // is also the position of the matching station. If no config entry has the
                        // saved Type as its Token, IndexOf returns -1 and the row is kept without a
                        // selected station.
                        if (index >= 0)
                            CreSocialSecurityList[bases].ComboBoxSelectedItem = CreSocialSecurityList[bases].StationCollection[index];
                        
                        // StatusBar is set on the shared station object, so among the loaded rows
                        // with the same station, the last one loaded sets its value.
                        if (CreSocialSecurityList[bases].ComboBoxSelectedItem != null)
                            CreSocialSecurityList[bases].ComboBoxSelectedItem.StatusBar = state;
                        // Ztsta carries the saved State. A row loaded with State false and a
                        // selected station is one that OnDeleteRowCommand refuses to delete.
                        CreSocialSecurityList[bases].Ztsta = state;                        
                        CreSocialSecurityList[bases].PositionName = itemcfg.PositionName;
                        CreSocialSecurityList[bases].ProjTeamID = itemcfg.ProjTeamID;
                        CreSocialSecurityList[bases].Name = itemcfg.Name;
                        CreSocialSecurityList[bases].PersonalSex = itemcfg.PersonalSex;
                        CreSocialSecurityList[bases].PersonalAge = itemcfg.PersonalAge;
                        CreSocialSecurityList[bases].PersonalID = itemcfg.PersonalID;
                        CreSocialSecurityList[bases].PositionalTitles = itemcfg.PositionalTitles;
                        CreSocialSecurityList[bases].CertificateName = itemcfg.CertificateName;
                        CreSocialSecurityList[bases].Level = itemcfg.Level;
                        CreSocialSecurityList[bases].CertificateNum = itemcfg.CertificateNum;
                        CreSocialSecurityList[bases].Special = itemcfg.Special;
                        CreSocialSecurityList[bases].SpecialYeas = itemcfg.SpecialYeas;
                        CreSocialSecurityList[bases].PaymentStartDate = itemcfg.PaymentStartDate;
                        CreSocialSecurityList[bases].PaymentEndDate = itemcfg.PaymentEndDate;
                        CreSocialSecurityList[bases].WorkDate = itemcfg.WorkDate;
                        CreSocialSecurityList[bases].AttendanceRate = itemcfg.AttendanceRate;
                        CreSocialSecurityList[bases].CertificationMaterials = itemcfg.CertificationMaterials;
                        // New rows from OnAddRowCommand get the same subscription, so loaded rows
                        // and added rows are handled alike.
                        CreSocialSecurityList[bases].PropertyChanged += ClearCertificationMaterialsWhenNameOrJobChanged;
                        bases++;
                    }//foreach (ProjectTeamItemcfg itemcfg in pTeamInfo.ProjectTeamItemcfg)
                    
                }
                else
                {
                    ZbTempGetValue();
                }
                // Reached only when loading ended without an exception; this is what lets Dispose
                // write on close.
                _initCompleted = true;
            }
            catch (Exception e)
            {
                // Any exception is logged in full and shown as a generic message. Rows added
                // before the failure stay in the grid, and _initCompleted stays false.
                BundleActivator.log.Error($"初始化项目管理班子页面时发生异常---{e}");
                BZMessageBoxEx.Error("加载项目管理班子数据失败！");
            }
        }

        /// <summary>
        /// 校验身份证号的方法
        /// </summary>
        /// <param name="idCard"></param>
        /// <returns></returns>
        public bool CheckIdCard(string idCard)
        {
            // Uses the same check that SaveTheGeneratedContent, SaveContCext and Dispose apply to
            // PersonalID, so a check in the view gives the same result as the save.
            return IdentityCardValidation.CheckIdCard(idCard);
        }

        /// <summary>
        /// 校验统一社会代码的方法
        /// </summary>
        /// <param name="Card"></param>
        /// <returns></returns>
        public bool CheckSocialCreditCode(string Card)
        {
            // Uses the same check that saving applies to each row's AttendanceRate field.
            return IdentityCardValidation.CheckSocialCreditCode(Card);
        }

        /// <summary>
        /// 清除证件材料的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClearCertificationMaterialsWhenNameOrJobChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only rows that Init or OnAddRowCommand subscribed should raise this; any other
            // sender type is logged as a warning and ignored.
            var cre = sender as CreSocialSecurityDataOrigin;
            if (cre == null)
            {
                BundleActivator.log.Warn("ClearCertificationMaterialsWhenNameOrJobChanged绑定到错误的事件，Sender类型不是CreSocialSecurityDataOrigin，而是" + sender.GetType().FullName);
                return;
            }

            // Only a change notice named "ClearMaterials" goes past this point; notices for every
            // other property return here.
            if (!"ClearMaterials".Equals(e.PropertyName)) return;
            
        }


        /// <summary>
        /// 模板取值
        /// </summary>
        private void ZbTempGetValue()
        {
        }

        /// <summary>
        /// 添加岗位数据源
        /// </summary>
        public void AddGwDataSourse()
        {
            // Adds one station per config entry, in config order, each with StatusBar true. This
            // matching order is what lets Init pick a station by the config index. Entries are
            // appended to GwCollection without clearing it first.
            foreach (TeamInfoConfig im in SprjTeamConfig.TeamInfoConfig)
            {
                GwCollection.Add(new StationCollection()
                {
                    ComboName = im.ComboName,
                    Name = im.Name,
                    Token = im.Token,
                    GwType = im.Type,
                    StatusBar = true,
                });
            }
        }

        #endregion

        #region 新增
        /// <summary>
        /// 新增
        /// </summary>
        public System.Windows.Input.ICommand AddRowCommand
        {
            get
            {
                // Each read of the property creates a new command object that wraps
                // OnAddRowCommand.
                return DelegateCommandFactory.Create<object>(OnAddRowCommand);
            }
        }
        public void OnAddRowCommand(Object obj)
        {
            try
            {
                if (CreSocialSecurityList.Count >= 0)
                {
                    // A new row gets a new uppercase GUID as ProjTeamID, the shared station list,
                    // no selected station and Ztsta true, so it can be deleted right away.
                    CreSocialSecurityList?.Add(new CreSocialSecurityDataOrigin
                    {
                        ProjTeamID = System.Guid.NewGuid().ToString().ToUpper(),
                        StationCollection = GwCollection,
                        Ztsta = true,
                    });

                    // The new row is the last item, so it is subscribed at Count - 1, the same way
                    // Init subscribes loaded rows.
                    CreSocialSecurityList[CreSocialSecurityList.Count - 1].PropertyChanged += ClearCertificationMaterialsWhenNameOrJobChanged;

                }
                // Renumbers every row from 1 in list order; for example, three rows become 1, 2
                // and 3 even if one was removed earlier.
                int idx = 1;
                foreach (CreSocialSecurityDataOrigin item in CreSocialSecurityList)
                {
                    item.Idx = idx++;
                }
            }
            catch (Exception e)
            {
                BundleActivator.log.Error($"新增时发生异常！--{e}");
                BZMessageBoxEx.Error("新增数据失败！");
            }
        }
        #endregion

        #region 插入行
        /// <summary>
        /// 插入行
        /// </summary>
        public System.Windows.Input.ICommand InsertRowCommand
        {
            get
            {
                return DelegateCommandFactory.Create<object>(OnInsertRowCommand);
            }
        }
        public void OnInsertRowCommand(Object obj)
        {
            try
            {
                // IndexOf returns -1 both when nothing is selected (null) and when the selection
                // is not in the list, so both cases show the error below.
                if (CreSocialSecurityList.Count > 0 && !(CreSocialSecurityList.IndexOf(CreSelectItem).Equals(-1)))
                {
                    // Inserts the new row before the selected row. If the selected row is at
                    // position 2, the new row takes position 2, the selected row moves to 3, and
                    // after renumbering they get Idx 3 and 4.
                    CreSocialSecurityList.Insert(CreSocialSecurityList.IndexOf(CreSelectItem), new CreSocialSecurityDataOrigin
                    {
                        ProjTeamID = System.Guid.NewGuid().ToString().ToUpper(),
                        StationCollection = GwCollection,
                        Ztsta = true,
                    });
                    int idx = 1;
                    foreach (CreSocialSecurityDataOrigin item in CreSocialSecurityList)
                    {
                        item.Idx = idx++;
                    }
                }
                else
                {
                    BZMessageBoxEx.Error("请确保存在数据并且选中行！");
                }
            }
            catch (Exception e)
            {
                BundleActivator.log.Error($"插入行时发生异常！---{e}");
                BZMessageBoxEx.Error("插入行失败！");
            }
        }
        #endregion

        #region 删除行
        /// <summary>
        /// 删除行
        /// </summary>
        public System.Windows.Input.ICommand DeleteCommand
        {
            get
            {
                return DelegateCommandFactory.Create<object>(OnDeleteRowCommand);
            }
        }
        public void OnDeleteRowCommand(Object obj)
        {
            try
            {
                // A selection is required; a null CreSelectItem goes to the message below instead
                // of Remove.
                if (CreSocialSecurityList.Count > 0 && CreSelectItem != null)
                {
                    // A row is protected only when it has a selected station and Ztsta is false,
                    // that is, when it was loaded with State false. Rows without a station can
                    // always be deleted.
                    if (CreSelectItem.ComboBoxSelectedItem != null && !CreSelectItem.Ztsta)
                    {
                        BZMessageBoxEx.Error("招标设定无法删除！");
                        return;
                    }
                    CreSocialSecurityList.Remove(CreSelectItem);
                    int idx = 1;
                    foreach (CreSocialSecurityDataOrigin item in CreSocialSecurityList)
                    {
                        item.Idx = idx++;
                    }
                }
                else
                {
                    BZMessageBoxEx.Error("请先选择您要删除的行！");
                }
            }
            catch (Exception e)
            {
                BundleActivator.log.Error($"删除行时出现异常！---{e}");
                BZMessageBoxEx.Error("删除行失败！");
            }
        }
        #endregion

        /// <summary>
        /// 项目班子类
        /// </summary>
        public ProjectTeamInfocfg ProjectTeam { get; set; }

        #region 保存并生成
        /// <summary>
        /// 保存并生成
        /// </summary>
        public bool SaveTheGeneratedContent()
        {
            try
            {
                // An empty list is rejected before any file or attachment is touched.
                if (CreSocialSecurityList.Count < 1)
                {
                    BZMessageBoxEx.Error("请至少添加一条信息再生成！");
                    return false;
                }
                string missingNameErrors = "";
                // A row with no station stops the check at once. Missing names or ID numbers are
                // collected from all rows so the user sees them together in one message.
                foreach (CreSocialSecurityDataOrigin item in CreSocialSecurityList)
                {
                    if (item.ComboBoxSelectedItem == null)
                    {
                        BZMessageBoxEx.Info($"存在未选择的岗位！");
                        return false;
                    }
                    if (string.IsNullOrEmpty(item.PersonalID) || string.IsNullOrEmpty(item.Name))
                    {
                        // GetHintName supplies the label of each row named in the message, with
                        // one line per row.
                        missingNameErrors = missingNameErrors + "【" + item.GetHintName() + "】的姓名或身份证为空！不允许生成！\r\n";//不允许保存
                    }
                }

                if (!string.IsNullOrEmpty(missingNameErrors))
                {
                    BZMessageBoxEx.Error(missingNameErrors);
                    return false;
                }

                // Format checks run only when every row has a name and an ID. One row can add two
                // lines: one for the ID number and one for the credit code.
                string formatErrors = "";
                foreach (CreSocialSecurityDataOrigin item in CreSocialSecurityList)
                {
                    if (!IdentityCardValidation.CheckIdCard(item.PersonalID))
                    {
                        formatErrors = formatErrors + "【" + item.GetHintName() +  "】身份证格式不正确！不允许生成！\r\n";//不允许保存
                    }

                    // The AttendanceRate field is the one checked as a unified social credit code
                    // here and in SaveContCext.
                    if (!IdentityCardValidation.CheckSocialCreditCode(item.AttendanceRate))
                    {
                        formatErrors = formatErrors + "【" + item.GetHintName() + "】人员所属单位统一信用代码格式不正确！不允许生成！\r\n";//不允许保存
                    }
                }

                if (!string.IsNullOrEmpty(formatErrors))
                {
                    BZMessageBoxEx.Error(formatErrors);
                    return false;
                }
                // SaveContCext applies the same station, ID and credit code checks, and every row
                // has passed them at this point, so no row is skipped. The result is kept in
                // ProjectTeam for other callers.
                ProjectTeamInfocfg projectTeam = SaveContCext();
                ProjectTeam = projectTeam;

                // 生成本平台格式化数据
                if (!BuildTbFileOtherFileByConfig(projectTeam))
                {
                    // Stops before any file is written or any attachment is registered.
                    return false;
                }

                string strSaveFilePath = Path.Combine(TemporaryPath, Path.GetFileName(AppHelper.ProjectTeamInfoPath));
                // Writes to the same path as strSaveFilePath in UTF-8, replacing the copy that
                // Init loaded.
                XmlSerializerHelper.XmlSerializeToFile(projectTeam, Path.Combine(TemporaryPath, Path.GetFileName(AppHelper.ProjectTeamInfoPath)), Encoding.UTF8);
                
                // Success is reported only when the file exists after serialization; otherwise the
                // method returns false without a message.
                if (File.Exists(strSaveFilePath))
                {
                    Attachment att = TbModuleContext.GetDataContex().Configuration.Attachments.AttachmentList.FirstOrDefault(a => a.Token.Equals(ServiceContract.drarolia.Consts.PmsConsts.InputSocialText));
                    // The attachment is added only when no entry with this token exists, and the
                    // data context is saved only in that case. Its Value is the bare file name,
                    // not a full path.
                    if (att == null)
                    {
                        TbModuleContext.GetDataContex().Configuration.Attachments.AttachmentList.Add(new Attachment() { DisplayName = "TtbAttachment", Token= ServiceContract.drarolia.Consts.PmsConsts.InputSocialText,Value = Path.GetFileName(AppHelper.ProjectTeamInfoPath) });
                        TbModuleContext.GetDataContex().Save();
                    }

                    BZMessageBoxEx.Info("生成成功");
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                // Any exception, including a non-numeric station Token in SaveContCext, ends here
                // and returns false.
                BundleActivator.log.Error($"保存并生成时发生异常！---{e}");
                BZMessageBoxEx.Error("生成失败！");
                return false;
            }
        }

        /// <summary>
        /// 生成本平台格式化数据
        /// </summary>
        /// <param name="lisTeamInfocfg"></param>
        /// <returns></returns>
        private bool BuildTbFileOtherFileByConfig(ProjectTeamInfocfg lisTeamInfocfg)
        {
            return true;
        }

        /// <summary>
        /// 清除格式化的文件
        /// </summary>
        /// <param name="lisTeamInfocfg"></param>
        private void ClearTbFileOtherFileByConfig(ProjectTeamInfocfg lisTeamInfocfg)
        {
        }

        /// <summary>
        /// 保存生成句柄
        /// </summary>
        /// <returns></returns>
        private ProjectTeamInfocfg SaveContCext()
        {
            // id counts only the rows that are kept. If the second of three rows fails the checks,
            // the saved rows get Idx 1 and 2.
            int id = 1;
            ProjectTeamInfocfg projcfg = new ProjectTeamInfocfg();
            foreach (CreSocialSecurityDataOrigin im in CreSocialSecurityList)
            {
                // A row that fails any check is left out, and one error message is shown for each
                // such row.
                if (im.ComboBoxSelectedItem == null || !IdentityCardValidation.CheckIdCard(im.PersonalID) || !IdentityCardValidation.CheckSocialCreditCode(im.AttendanceRate))
                {
                    BZMessageBoxEx.Error("存在未符合规范的行，此行不再保存！");
                    continue;
                }

                // Empty or null strings are stored as "" so the serialized items never hold null
                // text. Type comes from the station's Token through Convert.ToInt32, which throws
                // if the Token is not numeric. State comes from Ztsta and States from Ztstas.
                // CertificationMaterials is copied as it is.
                projcfg.ProjectTeamItemcfg.Add(new ProjectTeamItemcfg()
                {
                    Idx = id++,
                    PositionName = string.IsNullOrEmpty(im.PositionName) ? "" : im.PositionName,
                    ProjTeamID = string.IsNullOrEmpty(im.ProjTeamID) ? "" : im.ProjTeamID,
                    Name = string.IsNullOrEmpty(im.Name) ? "" : im.Name,
                    PersonalSex = string.IsNullOrEmpty(im.PersonalSex) ? "" : im.PersonalSex,
                    PersonalAge = string.IsNullOrEmpty(im.PersonalAge) ? "" : im.PersonalAge,
                    PersonalID = string.IsNullOrEmpty(im.PersonalID) ? "" : im.PersonalID,
                    PositionalTitles = string.IsNullOrEmpty(im.PositionalTitles) ? "" : im.PositionalTitles,
                    CertificateName = string.IsNullOrEmpty(im.CertificateName) ? "" : im.CertificateName,
                    Level = string.IsNullOrEmpty(im.Level) ? "" : im.Level,
                    CertificateNum = string.IsNullOrEmpty(im.CertificateNum) ? "" : im.CertificateNum,
                    Special = string.IsNullOrEmpty(im.Special) ? "" : im.Special,
                    SpecialYeas = string.IsNullOrEmpty(im.SpecialYeas) ? "" : im.SpecialYeas,
                    PaymentStartDate = string.IsNullOrEmpty(im.PaymentStartDate) ? "" : im.PaymentStartDate,
                    PaymentEndDate = string.IsNullOrEmpty(im.PaymentEndDate) ? "" : im.PaymentEndDate,
                    WorkDate = string.IsNullOrEmpty(im.WorkDate) ? "" : im.WorkDate,
                    AttendanceRate = string.IsNullOrEmpty(im.AttendanceRate) ? "" : im.AttendanceRate,
                    Type = Convert.ToInt32(im.ComboBoxSelectedItem.Token),
                    State = im.Ztsta,
                    States = im.Ztstas,
                    CertificationMaterials = im.CertificationMaterials
                });
            }
            return projcfg;
        }
        #endregion

        #region 保存成XML
        /// <summary>
        /// 构建本平台格式数据
        /// </summary>
        /// <param name="bidPerfors"></param>
        /// <returns></returns>
        public List<DataSet> BuildDataSet(ProjectTeamInfocfg bidPerfors)
        {
            // Returns two DataSets in a fixed order: index 0 holds items whose Type is not 99, and
            // index 1 holds items whose Type is 99. Both are returned even when one is empty.
            List<DataSet> dataSetlist = new List<DataSet>();
            // The 17 columns are added without a type, so each defaults to string. Type, State,
            // States and CertificationMaterials are not exported.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Idx");
            dataTable.Columns.Add("ProjTeamID");
            dataTable.Columns.Add("PositionName");
            dataTable.Columns.Add("Name");
            dataTable.Columns.Add("PersonalSex");
            dataTable.Columns.Add("PersonalAge");
            dataTable.Columns.Add("PersonalID");
            dataTable.Columns.Add("PositionalTitles");
            dataTable.Columns.Add("CertificateName");
            dataTable.Columns.Add("Level");
            dataTable.Columns.Add("CertificateNum");
            dataTable.Columns.Add("Special");
            dataTable.Columns.Add("SpecialYeas");
            dataTable.Columns.Add("PaymentStartDate");
            dataTable.Columns.Add("PaymentEndDate");
            dataTable.Columns.Add("WorkDate");
            dataTable.Columns.Add("AttendanceRate");
            // FindAll keeps the original order of the items, so each table follows the saved Idx
            // order.
            List<ProjectTeamItemcfg> convertData = bidPerfors.ProjectTeamItemcfg.FindAll(x => !x.Type.Equals(99));
            foreach (ProjectTeamItemcfg item in convertData)
            {
                DataRow dataRow = dataTable.NewRow();
                dataRow["Idx"] = item.Idx;
                dataRow["ProjTeamID"] = item.ProjTeamID;
                dataRow["Name"] = item.Name;
                dataRow["PositionName"] = item.PositionName;
                dataRow["PersonalSex"] = item.PersonalSex;
                dataRow["PersonalAge"] = item.PersonalAge;
                dataRow["PersonalID"] = item.PersonalID;
                dataRow["PositionalTitles"] = item.PositionalTitles;
                dataRow["CertificateName"] = item.CertificateName;
                dataRow["Level"] = item.Level;
                dataRow["CertificateNum"] = item.CertificateNum;
                dataRow["Special"] = item.Special;
                dataRow["SpecialYeas"] = item.SpecialYeas;
                dataRow["PaymentStartDate"] = item.PaymentStartDate;
                dataRow["PaymentEndDate"] = item.PaymentEndDate;
                dataRow["WorkDate"] = item.WorkDate;
                dataRow["AttendanceRate"] = item.AttendanceRate;
                // Adds a new row built from the values of dataRow; the row created by NewRow
                // itself is not attached to the table.
                dataTable.Rows.Add(dataRow.ItemArray);
            }
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(dataTable);
            // The table name and the DataSet name both become element names when the DataSet is
            // written as XML.
            dataSet.Tables[0].TableName = "CruxProjectTeam";
            dataSet.DataSetName = "CruxProjectTeam";

            //数据xml

            dataSetlist.Add(dataSet);

            DataTable dataTables = new DataTable();
            dataTables.Columns.Add("Idx");
            dataTables.Columns.Add("ProjTeamID");
            dataTables.Columns.Add("PositionName");
            dataTables.Columns.Add("Name");
            dataTables.Columns.Add("PersonalSex");
            dataTables.Columns.Add("PersonalAge");
            dataTables.Columns.Add("PersonalID");
            dataTables.Columns.Add("PositionalTitles");
            dataTables.Columns.Add("CertificateName");
            dataTables.Columns.Add("Level");
            dataTables.Columns.Add("CertificateNum");
            dataTables.Columns.Add("Special");
            dataTables.Columns.Add("SpecialYeas");
            dataTables.Columns.Add("PaymentStartDate");
            dataTables.Columns.Add("PaymentEndDate");
            dataTables.Columns.Add("WorkDate");
            dataTables.Columns.Add("AttendanceRate");
            // The reverse filter of the first table, so each item lands in exactly one of the two
            // tables.
            List<ProjectTeamItemcfg> convertDatas = bidPerfors.ProjectTeamItemcfg.FindAll(x => x.Type.Equals(99));
            foreach (ProjectTeamItemcfg item in convertDatas)
            {
                DataRow dataRow = dataTables.NewRow();
                dataRow["Idx"] = item.Idx;
                dataRow["ProjTeamID"] = item.ProjTeamID;
                dataRow["Name"] = item.Name;
                dataRow["PositionName"] = item.PositionName;
                dataRow["PersonalSex"] = item.PersonalSex;
                dataRow["PersonalAge"] = item.PersonalAge;
                dataRow["PersonalID"] = item.PersonalID;
                dataRow["PositionalTitles"] = item.PositionalTitles;
                dataRow["CertificateName"] = item.CertificateName;
                dataRow["Level"] = item.Level;
                dataRow["CertificateNum"] = item.CertificateNum;
                dataRow["Special"] = item.Special;
                dataRow["SpecialYeas"] = item.SpecialYeas;
                dataRow["PaymentStartDate"] = item.PaymentStartDate;
                dataRow["PaymentEndDate"] = item.PaymentEndDate;
                dataRow["WorkDate"] = item.WorkDate;
                dataRow["AttendanceRate"] = item.AttendanceRate;
                dataTables.Rows.Add(dataRow.ItemArray);
            }
            DataSet dataSets = new DataSet();
            dataSets.Tables.Add(dataTables);
            // The second set uses the same 17 columns as the first and differs only in its name
            // and its rows.
            dataSets.Tables[0].TableName = "RestsProjectTeam";
            dataSets.DataSetName = "RestsProjectTeam";
            dataSetlist.Add(dataSets);

            return dataSetlist;
        }
        #endregion

        /// <summary>
        /// 保存
        /// </summary>
        public bool SaveData()
        {
            return true;
        }

        /// <summary>
        /// 手动释放资源
        /// </summary>
        public void Dispose()
        {
            // Closing writes the current list only when Init completed and every row passes the
            // same filter as saving; otherwise the saved file is left as it is. An empty list
            // writes an empty team config. No attachment is registered here.
            if (!_initCompleted || CreSocialSecurityList.Any(im => im.ComboBoxSelectedItem == null || !IdentityCardValidation.CheckIdCard(im.PersonalID) || !IdentityCardValidation.CheckSocialCreditCode(im.AttendanceRate)))
                return;
            // The Any check above uses the same filter as SaveContCext, so no row is skipped here
            // and no error message appears during close.
            ProjectTeamInfocfg projectTeam = SaveContCext();
            XmlSerializerHelper.XmlSerializeToFile(projectTeam, Path.Combine(TemporaryPath, Path.GetFileName(AppHelper.ProjectTeamInfoPath)), Encoding.UTF8);
        }

    }
}
