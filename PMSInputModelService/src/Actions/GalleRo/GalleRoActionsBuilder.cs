using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows;
using log4net;
using PMSFramework.Service;
using PMSPlatFrameWork.ui;
using ServiceContract.drarolia;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.InputSS.XmlHelper;
using ServiceContract.drarolia.InputNortaZa.Build.Data;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.tb;
using ServiceContract.drarolia.zb;
using WPF.PMSUI.views;
using WPF.PMSUI.WaitControl;

namespace PMSInputModelService.Actions.GalleRo
{
    /// <summary>
    /// Registers and runs the city's construction import commands. All state is static, so the
    /// context and service last set by one command stay in place until another command runs.
    /// </summary>
    internal class GalleRoActionsBuilder
    {
        /// <summary>
        /// Not read by any code shown here.
        /// </summary>
        private static string _zipFileName;

        private static LoadingPage Tip { get; set; }

        private static IInputStdIntfNortaZaBuild InputSsService { get; set; }
        
        /// <summary>
        /// The logger is named after the declaring type. The methods below log through
        /// BundleActivator.Log instead.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static IZbDataContext ZbDataContext { get; set; }

        /// <summary>
        /// 构建工具栏中的合成action
        /// </summary>
        public static void BuidInputActions()
        {
            //注册浙江省规范 导入导出

            IInputCommand inputCommandService = PlatFormHelper.GetInputCommandSvr(BundleActivator.BundleContext);

            // Each key is a command name the toolbar resolves through the input command service.
            // Renaming a key breaks that lookup, so the keys must stay as they are.
            inputCommandService.RegisterInputCommandFactory("GalleRoConstructionZb", InputGalleRoZb);//创建台州地区施工导入招标
            inputCommandService.RegisterInputCommandFactory("GalleRoConstructionTb", InputGalleRoTb);//创建台州地区施工导入投标
            inputCommandService.RegisterInputCommandFactory("GalleRoConstructionGetLockNumber", GetLockNumber);//获取文件加密狗        
        }

         

        #region 初始化数据接口
        /// <summary>
        /// Resolves the build import service from the bundle context each time a command runs.
        /// Every command calls this before it touches InputSsService, so the service is never read
        /// before it is resolved here.
        /// </summary>
        private static void Init()
        {
            IServiceReference inputSsServiceReference = BundleActivator.BundleContext.GetServiceReference<IInputStdIntfNortaZaBuild>();
            InputSsService = BundleActivator.BundleContext.GetService<IInputStdIntfNortaZaBuild>(inputSsServiceReference);
        }
        #endregion


        #region 获取加密狗码
        /// <summary>
        /// Reads the dongle number from the bid database in the current bid context's temporary
        /// folder and stores it in AppHelper.LockNumber. This only works in bid mode.
        /// </summary>
        public static void GetLockNumber()
        {
            // The service is resolved first. If it is null, the null-conditional call leaves
            // LockNumber null and does not throw.
            Init();
            IWorkBenchWindow activeWorkBench = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            if (activeWorkBench != null)
            {
                //先判断模式
                ITbConsole tbConsole = activeWorkBench as ITbConsole;
                if (tbConsole != null)
                {

                    // The bid context is cached in the shared static property, so a later bid
                    // import sees this context too.
                    TbDataContext = tbConsole.TbDataContext;
                    AppHelper.LockNumber =
                     InputSsService?.GetLockNumber(Path.Combine(TbDataContext.TemporaryPath, AppHelper.TbDbName));
                }
                else
                {
                    BZMessageBoxEx.Error("获取投标上下文失败！", null);
                    BundleActivator.Log.Error("施工计价导入模块，获取投标上下文失败！");
                }

            }
        }
        #endregion


        #region 台州施工招标导入

        /// <summary>
        /// Tender import steps, in this order: check the tender context, validate the XML against
        /// the schema, convert it to a database plus a PDF, then either record the bus directory
        /// files or update the attachments and cover fields. Schema validation comes before Init
        /// and XmlToDb, so a file that fails validation never reaches the conversion.
        /// </summary>
        private static void InputGalleRoZb()
        {
            IWorkBenchWindow activeWorkBench = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));

            
            if (activeWorkBench != null)
            {
                //先判断模式
                IZbConsole zbConsole = activeWorkBench as IZbConsole;
                if (zbConsole != null)
                {

                    // The context is kept in a static field because every later step reads it from
                    // there instead of from the console.
                    ZbDataContext = zbConsole.ZbDataContext;
                    
                }
                else
                {
                    BZMessageBoxEx.Error("获取招标上下文失败！", null);
                    BundleActivator.Log.Error("台州房建导入模块，获取招标上下文失败！");
                    return;
                }
            }


            // A validation failure and a thrown exception both show the same message and stop the
            // import. Only the log tells them apart: it holds the validator's text or the
            // exception.
            try
            {
                var errormessage = "";
                if (!XmlHelper.ValidateXml(AppHelper.QdxmlXsd, AppHelper.InputChoseFile, ref errormessage))
                {
                    BZMessageBoxEx.Error("工程量清单Xsd校验不通过,请检查你的工程量清单是否有误！", null);
                    BundleActivator.Log.Error(errormessage);
                    return;
                }

            }
            catch (Exception exception)
            {
                BZMessageBoxEx.Error("工程量清单Xsd校验不通过,请检查你的工程量清单是否有误！", null);
                BundleActivator.Log.Error(exception);
                return;
            }

            // XmlToDb fills PrjInformation. Every field copy below reads from it, so those copies
            // must stay after this call.
            Init();
    
           // The PDF is generated into the tender temporary folder under the fixed tender bill
           // name. The default attachment branch records that same name, so both must change
           // together.
           AppHelper.GeneratedFilePath = Path.Combine(ZbDataContext.TemporaryPath, PmsConsts.ZBboqQd+PmsConsts.ExtPdf);

            InputSsService.XmlToDb(AppHelper.InputChoseFile,
               Path.Combine(ZbDataContext.TemporaryPath,AppHelper.DbName), AppHelper.ReportPath, AppHelper.GeneratedFilePath,
               10);

            
            // When a history database is read, no attachments, directory entries or cover fields
            // are changed.
            if (AppHelper.IsReadHistoryDb) return;

            // Bus mode records the directory files and the project info fields, then returns. It
            // never reaches the attachment branch below.
            if (AppHelper.IsBusGj)
            {
                //保存总目录文件
                if (activeWorkBench != null)
                {
                    IZbConsole zbConsole = activeWorkBench as IZbConsole;
                    if (zbConsole != null)
                    {
                            // CountIndex is raised once for each node added: two nodes, so two
                            // increments. The counter and the node list must stay in step.
                            zbConsole.ZbDataContext.BusConfConfig.BusFiles.CountIndex++;
                            zbConsole.ZbDataContext.BusConfConfig.BusFiles.FileNodes.Add(new FileNode()
                            {
                                Name = Path.GetFileName(AppHelper.InputChoseFile),
                                Type = PmsConsts.ExtXml
                            });
                            zbConsole.ZbDataContext.BusConfConfig.BusFiles.CountIndex++;
                            zbConsole.ZbDataContext.BusConfConfig.BusFiles.FileNodes.Add(new FileNode()
                            {
                                Name = AppHelper.DbName,
                                Type = ".db"
                            });
                        };
                    }

                    // The write-back config maps each source property name (SsValue) to a cover
                    // field Token. The loops below fill its Value from the imported tables through
                    // reflection.
                    var projectInfoConfig = ProjectInfoWriteBackHelper.LoadProjectInfoConfig(AppHelper.InfoBackVarPath);
                //项目
                var pInfos = InputSsService?.PrjInformation?.建设项目信息表?.GetType().GetProperties();
                if (pInfos != null)
                    foreach (var r in pInfos)
                    {
                        // Matching is by exact property name. Properties with no mapped item are
                        // skipped. "as string" turns any value that is not a string into null.
                        var value = r.GetValue(InputSsService?.PrjInformation?.建设项目信息表);
                        var attributeItem = projectInfoConfig.InfoSummaryTitles.Find(a => a.Token.Equals(PmsConsts.NodeTokenZb))
                            .AttributeItems.Find(a => a.SsValue.Equals(r.Name));
                        if (attributeItem == null)
                            continue;
                        attributeItem.Value = value as string;
                    }

                //招投标基本信息
                var bInfos = InputSsService?.PrjInformation?.建设项目招标信息表?.GetType().GetProperties();
                if (bInfos != null)
                    foreach (var r in bInfos)
                    {
                        var value = r.GetValue(InputSsService.PrjInformation.建设项目招标信息表);
                        var attributeItem =
                            projectInfoConfig.InfoSummaryTitles.Find(a => a.Token.Equals(PmsConsts.NodeTokenZb))
                                .AttributeItems.Find(a => a.SsValue.Equals(r.Name));
                        if (attributeItem == null)
                            continue;
                        attributeItem.Value = value as string;
                    }

                // In bus mode the values go into the project info file nodes instead of the
                // summaries. A node matches when the item's Token contains the node's Token. The
                // first info title is used here, not the one with the tender token.
                foreach (var attributeItem in projectInfoConfig.InfoSummaryTitles[0].AttributeItems)
                {
                    var node = ZbDataContext.BusConfConfig.Projectinfo.ZbFileNodes.Find(a => attributeItem.Token.Contains(a.Token));
                    if (node == null || attributeItem.Value == null)
                        continue;
                    node.Value = attributeItem.Value.ToString();
                }
               
                return;
            }


            // Attachments are recorded only when the converter actually produced the PDF.
            if (File.Exists(AppHelper.GeneratedFilePath) && !AppHelper.IsBusGj)
            {
                    // The bill-only tender type records its database and PDF under different
                    // tokens from the other tender types. The Value stored for each token follows
                    // the same rule, so these pairs must stay matched.
                    switch (ZbDataContext.BidFileType)
                    {
                        case BidFileType.工程量清单:
                        {
                        //保存原始db文件
                            var dbAttachment = ZbDataContext.Configuration.Attachments.AttachmentList.Find(
                                a => a.Token.Equals(PmsConsts.AttachmentTokenQdpmYbj));
                            if (dbAttachment != null)
                            {
                                dbAttachment.Value = AppHelper.DbName;
                            }
                            else
                            {
                                ZbDataContext.Configuration.Attachments.AttachmentList.Add(new Attachment()
                                {
                                    Token = PmsConsts.AttachmentTokenQdpmYbj,
                                    Value = AppHelper.DbName,
                                    DisplayName = PmsConsts.AttachmentZbDisplayName
                                });
                            }

                        //保存计价模块导出的pdf文件
                            var attachmentImportQd = ZbDataContext.Configuration.Attachments.AttachmentList.Find(
                                a => a.Token.Equals(PmsConsts.ImportQd));
                            if (attachmentImportQd != null)
                            {
                                attachmentImportQd.Value = Path.GetFileName(AppHelper.GeneratedFilePath);
                            }
                            else
                            {
                                ZbDataContext.Configuration.Attachments.AttachmentList.Add(new Attachment()
                                {
                                    Token = PmsConsts.ImportQd,
                                    Value = Path.GetFileName(AppHelper.GeneratedFilePath),
                                    DisplayName = PmsConsts.AttachmentZbDisplayName
                                });
                            }
                        }
                            break;
                        default:
                        {
                        //保存原始db文件
                            var dbAttachment = ZbDataContext.Configuration.Attachments.AttachmentList.Find(
                                a => a.Token.Equals(PmsConsts.ZBboqQDpm));
                            if (dbAttachment != null)
                            {
                                dbAttachment.Value = AppHelper.DbName;
                            }
                            else
                            {
                                ZbDataContext.Configuration.Attachments.AttachmentList.Add(new Attachment()
                                {
                                    Token = PmsConsts.ZBboqQDpm,
                                    Value = AppHelper.DbName,
                                    DisplayName = PmsConsts.AttachmentZbDisplayName
                                });
                            }

                        //保存计价模块导出的pdf文件
                            var attachmentImportQd = ZbDataContext.Configuration.Attachments.AttachmentList.Find(
                                a => a.Token.Equals(PmsConsts.ZBboqQd));
                            if (attachmentImportQd != null)
                            {
                                attachmentImportQd.Value = PmsConsts.ZBboqQd + PmsConsts.ExtPdf;
                            }
                            else
                            {
                                ZbDataContext.Configuration.Attachments.AttachmentList.Add(new Attachment()
                                {
                                    Token = PmsConsts.ZBboqQd,
                                    Value = PmsConsts.ZBboqQd + PmsConsts.ExtPdf,
                                    DisplayName = PmsConsts.AttachmentZbDisplayName
                                });
                            }
                    }
                            break;
                    }
                
                // The source XML is recorded by file name only. The copy below places it under
                // that same name in the temporary folder, so the attachment resolves there.
                var fileName = Path.GetFileName(AppHelper.InputChoseFile);
                var attachmentSs = ZbDataContext.Configuration.Attachments.AttachmentList.Find(
                    a => a.Token.Equals(PmsConsts.TokenSszb));
                if (attachmentSs != null)
                {
                    attachmentSs.Value = fileName;
                }
                else
                {
                    ZbDataContext.Configuration.Attachments.AttachmentList.Add(new Attachment()
                    {
                        Token = PmsConsts.TokenSszb,
                        Value = fileName,
                        DisplayName = PmsConsts.AttachmentZbDisplayName
                    });
                }
                // Overwrite is on, so importing again replaces the earlier copy.
                File.Copy(AppHelper.InputChoseFile, Path.Combine(ZbDataContext.TemporaryPath, fileName),
                    true);
                var projectInfoConfig = ProjectInfoWriteBackHelper.LoadProjectInfoConfig(AppHelper.InfoBackVarPath);


                //项目
                var pInfos = InputSsService?.PrjInformation?.建设项目信息表.GetType().GetProperties();
                if (pInfos != null)
                    foreach (var r in pInfos)
                    {
                        var value = r.GetValue(InputSsService?.PrjInformation?.建设项目信息表);
                        var attributeItem = projectInfoConfig.InfoSummaryTitles.Find(a => a.Token.Equals(PmsConsts.NodeTokenZb))
                            .AttributeItems.Find(a => a.SsValue.Equals(r.Name));
                        if (attributeItem == null)
                            continue;
                        attributeItem.Value = value as string;
                    }

                //招投标基本信息
                var bInfos = InputSsService?.PrjInformation?.建设项目招标信息表?.GetType().GetProperties();
                if (bInfos != null)
                    foreach (var r in bInfos)
                    {
                        var value = r.GetValue(InputSsService.PrjInformation.建设项目招标信息表);
                        var attributeItem =
                            projectInfoConfig.InfoSummaryTitles.Find(a => a.Token.Equals(PmsConsts.NodeTokenZb))
                                .AttributeItems.Find(a => a.SsValue.Equals(r.Name));
                        if (attributeItem == null)
                            continue;
                        attributeItem.Value = value as string;
                    }

                var sInfos = InputSsService?.PrjInformation?.建设项目招标控制价信息表?.GetType().GetProperties();
                if (sInfos != null)
                    foreach (var r in sInfos)
                    {
                        //招标控制价金额写入清单封面
                        var value = r.GetValue(InputSsService.PrjInformation.建设项目招标控制价信息表);
                        // The control price amount also goes straight into the bidder price field
                        // of the tender cover. It is formatted with ToString, without the
                        // invariant culture.
                        if (r.Name.Equals("招标控制价金额"))
                        {
                            var summarys =
                                ZbDataContext?.Configuration?.Summarys?.SummaryTitleList
                                    ?.Find(a => a.Token.Equals(PmsConsts.NodeTokenZb))?.SummaryItemList[0]
                                    ?.SummaryItemList;
                            if (summarys != null)
                                foreach (var summaryItem in summarys)
                                {
                                    if (summaryItem.Token.Equals("Prj_BidderPrice"))
                                    {
                                        summaryItem.Value = value.ToString();
                                    }

                                }
                        }
                        var attributeItem =
                            projectInfoConfig.InfoSummaryTitles.Find(a => a.Token.Equals(PmsConsts.NodeTokenZb))
                                .AttributeItems.Find(a => a.SsValue.Equals(r.Name));
                        if (attributeItem == null)
                            continue;
                        attributeItem.Value = value as string;
                    }

                // Each mapped value is converted according to the summary item's Kind. A value
                // that cannot be converted is skipped and the old value stays. A Kind not listed
                // here leaves the item unchanged.
                foreach (var attributeItem in projectInfoConfig.InfoSummaryTitles
                    .Find(a => a.Token.Equals(PmsConsts.NodeTokenZb)).AttributeItems)
                {
                    var summaryItem = ZbDataContext.Configuration.Summarys.SummaryTitleList?.Find(
                        a => a.Token.Equals(PmsConsts.NodeTokenZb)).SummaryItemList[0]
                        .SummaryItemList?.Find(a => a.Token.Equals(attributeItem.Token));
                    // Values dropped to null by "as string" above are skipped here, so fields that
                    // are not strings are never overwritten with empty values.
                    if (summaryItem == null || attributeItem.Value == null) continue;
                    
                    switch (summaryItem.Kind)
                    {
                        case "String":
                        case "string":
                            summaryItem.Value = attributeItem.Value.ToString();
                            break;
                        case "double":
                        case "Double":
                            try
                            {
                                // Invariant formatting keeps the dot as the decimal separator
                                // whatever the machine's culture. For example, 1234.5 is stored as
                                // "1234.5", not "1234,5".
                                summaryItem.Value =
                                    Convert.ToDouble(attributeItem.Value)
                                        .ToString(CultureInfo.InvariantCulture);
                            }
                            catch (Exception)
                            {
                            }
                            break;
                        case "Int":
                        case "int":
                            try
                            {
                                summaryItem.Value =
                                    Convert.ToInt32(attributeItem.Value).ToString(CultureInfo.InvariantCulture);
                            }
                            catch (Exception)
                            {
                            }
                            break;

                    }
                }



                //招标时间
                if (ZbDataContext?.Configuration.Summarys.SummaryTitleList != null)
                {
                    var item =
                        ZbDataContext?.Configuration.Summarys.SummaryTitleList.Find(
                            a => a.Token.Equals(PmsConsts.NodeTokenZb)).SummaryItemList[0].SummaryItemList.Find(
                            a => a.Token.Equals(PmsConsts.TokenZbPrjBzDate));
                    if (item != null)
                    {
                        // The compile date is the import time, in the Chinese year-month-day form.
                        // It is not a date from the file.
                        item.Value = DateTime.Now.ToString("yyyy年MM月dd日");
                    }
                }
            }  
        }

        #endregion

        #region 台州投标土建导入

        /// <summary>
        /// This is shared with GetLockNumber. Either command replaces the cached bid context.
        /// </summary>
        private static ITbDataContext TbDataContext { get; set; }
        /// <summary>
        /// Bid import. It follows the same order as the tender import: context, schema check,
        /// conversion, then attachments and cover fields, but it uses the bid tokens and the bid
        /// database name.
        /// </summary>
        private static void InputGalleRoTb()
        {
            IWorkBenchWindow activeWorkBench = PlatFormHelper.GetMainWindow(PlatFormHelper.GetActiveWorkBench(BundleActivator.BundleContext));
            if (activeWorkBench != null)
            {
                //先判断模式
                ITbConsole tbConsole = activeWorkBench as ITbConsole;
                if (tbConsole != null)
                {

                    TbDataContext = tbConsole.TbDataContext;
                   
                }
                else
                {
                    BZMessageBoxEx.Error("台州房建导入模块，获取投标上下文失败！", null);
                    BundleActivator.Log.Error("台州房建导入模块，获取投标上下文失败！");
                    return;
                }

            }

 

            try
            {
                var errormessage = "";
                if (!XmlHelper.ValidateXml(AppHelper.QdxmlXsd, AppHelper.InputChoseFile, ref errormessage))
                {
                    BZMessageBoxEx.Error("工程量清单Xsd校验不通过,请检查你的工程量清单是否有误！", null);
                    BundleActivator.Log.Error(errormessage);
                    return;
                }

            }
            catch (Exception exception)
            {
                BZMessageBoxEx.Error("工程量清单Xsd校验不通过,请检查你的工程量清单是否有误！", null);
                BundleActivator.Log.Error(exception);
                return;
            }

            Init();
            // The bid PDF is named after the ImportQd token. The attachment written below records
            // that same name.
            AppHelper.GeneratedFilePath = Path.Combine(TbDataContext.TemporaryPath, PmsConsts.ImportQd+PmsConsts.ExtPdf);
            InputSsService.XmlToDb(AppHelper.InputChoseFile,
               Path.Combine(TbDataContext.TemporaryPath,AppHelper.TbDbName), AppHelper.ReportPath, AppHelper.GeneratedFilePath,
               10);

          
            if (AppHelper.IsReadHistoryDb) return;

                // Nothing else in the bid flow runs unless the PDF was produced. That includes the
                // XML copy and the cover fields.
                if (File.Exists(AppHelper.GeneratedFilePath))
                {
                    var attachment =
                        TbDataContext.Configuration.Attachments.AttachmentList.Find(
                            a => a.Token.Equals(PmsConsts.ImportQd));
                    if (attachment == null)
                    {
                        TbDataContext.Configuration.Attachments.AttachmentList.Add(new Attachment()
                        {
                            Token = PmsConsts.ImportQd,
                            Value = PmsConsts.ImportQd + PmsConsts.ExtPdf,
                            DisplayName = PmsConsts.TbAttachmentDisplayName
                        });
                    }
                    else
                    {
                        attachment.Value = PmsConsts.ImportQd + PmsConsts.ExtPdf;

                    }

                    var dbAttachment =
                        TbDataContext.Configuration.Attachments.AttachmentList.Find(
                            a => a.Token.Equals(PmsConsts.AttachmentTokenQdpmYbj));
                    if (dbAttachment != null)
                    {
                        dbAttachment.Value = AppHelper.TbDbName;
                    }
                    else
                    {
                        TbDataContext.Configuration.Attachments.AttachmentList.Add(new Attachment()
                        {
                            Token = PmsConsts.AttachmentTokenQdpmYbj,
                            Value = AppHelper.TbDbName,
                            DisplayName = PmsConsts.TbAttachmentDisplayName
                        });
                    }

                    var fileName = Path.GetFileName(AppHelper.InputChoseFile);
                    var attachmentSs =
                        TbDataContext.Configuration.Attachments.AttachmentList.Find(
                            a => a.Token.Equals(PmsConsts.TokenSstb));
                    if (attachmentSs != null)
                    {
                        attachmentSs.Value = fileName;
                    }
                    else
                    {
                        TbDataContext.Configuration.Attachments.AttachmentList.Add(new Attachment()
                        {
                            Token = PmsConsts.TokenSstb,
                            Value = fileName,
                            DisplayName = PmsConsts.TbAttachmentDisplayName
                        });
                    }
                    // Overwrite is on, so importing again replaces the earlier copy.
                    File.Copy(AppHelper.InputChoseFile, Path.Combine(TbDataContext.TemporaryPath, fileName),
                        true);
                    var projectInfoConfig = ProjectInfoWriteBackHelper.LoadProjectInfoConfig(AppHelper.InfoBackVarPath);

                    //生成投标函
                    var pInfos = InputSsService?.PrjInformation?.建设项目投标报价信息表?.GetType().GetProperties();
                    if (pInfos != null)
                        foreach (var r in pInfos)
                        {
                            var value = r.GetValue(InputSsService.PrjInformation.建设项目投标报价信息表);
                            var attributeItem = projectInfoConfig.InfoSummaryTitles.Find(a => a.Token.Equals(PmsConsts.NodeTokenTb))
                                .AttributeItems.Find(a => a.SsValue.Equals(r.Name));
                            if (attributeItem == null)
                                continue;
                            attributeItem.Value = value as string;
                        }

                    //招投标基本信息 生成投标函相应位置id编码集合
                    var bInfos = InputSsService?.PrjInformation?.建设项目信息表.GetType().GetProperties();
                    if (bInfos != null)
                        foreach (var r in bInfos)
                        {
                            var value = r.GetValue(InputSsService?.PrjInformation?.建设项目信息表);
                            var attributeItem =
                                projectInfoConfig.InfoSummaryTitles.Find(a => a.Token.Equals(PmsConsts.NodeTokenTb))
                                    .AttributeItems.Find(a => a.SsValue.Equals(r.Name));
                            if (attributeItem == null)
                                continue;
                            // Unlike the other loops, this one assigns the raw value with no "as
                            // string". Values that are not strings therefore reach the Kind
                            // conversion below instead of being dropped.
                            attributeItem.Value = value;
                        }

                    foreach (var attributeItem in projectInfoConfig.InfoSummaryTitles
                        .Find(a => a.Token.Equals(PmsConsts.NodeTokenTb)).AttributeItems)
                    {
                        var summaryItem = TbDataContext.Configuration.Summarys.SummaryTitleList?.Find(
                            a => a.Token.Equals(PmsConsts.NodeTokenTb)).SummaryItemList[0]
                            .SummaryItemList?.Find(a => a.Token.Equals(attributeItem.Token));
                        if (summaryItem == null || attributeItem.Value == null) continue;
                        switch (summaryItem.Kind)
                        {
                            case "String":
                            case "string":
                                summaryItem.Value = attributeItem.Value?.ToString();
                                break;
                            case "double":
                            case "Double":
                                try
                                {
                                    summaryItem.Value =
                                        Convert.ToDouble(attributeItem.Value)
                                            .ToString(CultureInfo.InvariantCulture);
                                }
                                catch (Exception)
                                {
                                }
                                break;
                            case "Int":
                            case "int":
                                try
                                {
                                    summaryItem.Value =
                                        Convert.ToInt32(attributeItem.Value).ToString(CultureInfo.InvariantCulture);
                                }
                                catch (Exception)
                                {
                                }
                                break;

                        }

                    }
                    //投标价
                    var totalPriceItem = TbDataContext.Configuration.Summarys.SummaryTitleList?.Find(
                       a => a.Token.Equals(PmsConsts.NodeTokenTb)).SummaryItemList[0]
                       .SummaryItemList?.Find(a=>a.Token.Equals(PmsConsts.TokenTbzj));
                    if (totalPriceItem!=null)
                    {
                        totalPriceItem.Value =InputSsService?.PrjInformation?.建设项目投标报价信息表?.投标总价.ToString(CultureInfo.InvariantCulture);
                        // "1" marks the item read-only.
                        totalPriceItem.IsReadOnly = "1";
                    }

                }
            

           
        }

        #endregion



    }
}
