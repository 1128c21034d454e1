/*
 * Converts one project file in XML form into a SQLite database of program tables. The constructor
 * loads a code-mapping table from a fixed configuration file, deserializes the XML into a typed
 * project object, and creates every table that DbBase declares. MoveToDb then writes inside one
 * transaction: hardware and lock data, project information, and then the project tree. For each
 * 单位工程 it writes a BpMonomial row and fee rows, and for each 专业工程 under it the fee, standard-rate,
 * bill, measure, other-item and resource-consumption rows, with a BpSingleUnit row saved last. All
 * writes go through the shared _pmDatabase fields, which are overwritten by each new row.
 * _resourcesDictionary, the per-专业工程 counter _ownsid, zyToken and the two running sums are
 * instance state that later steps read, so the call order inside MoveToDb matters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using System.Xml.Serialization;

using ServiceContract.drarolia.InputNortaZa.Build.Data;
using ServiceContract.drarolia.Public;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteEnties.DbModels;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteBusinessCode.DbCode;
using SqliteORM;
using WPF.PMSUI.views;
using ServiceContract.drarolia.InputSS.XmlHelper;

namespace DORLELIO.InputStdIntfNortaZaBuild.PmFileReader
{
    /// <summary>
    /// Holds the deserialized project and the open database connection for one XML/SQLite pair. The
    /// usual sequence is construct, call MoveToDb, then Dispose.
    /// </summary>
    public class PmDbByBusiness : PmDbHelper
    {
        /// <summary>
        /// 缓存链接
        /// </summary>
        private DbConnection _conn;

        /// <summary>
        /// Has one field per table. Each write assigns a fresh record object to the matching field
        /// and saves it, so a field only ever holds the most recently written row of that table.
        /// </summary>
        private DbBase _pmDatabase;
        /// <summary>
        /// Cleared when the resource summary contains a duplicate 人材机ID. Only the initializer sets
        /// it to true, so once cleared it stays false for any later MoveToDb call on the same
        /// instance, and MoveToDb then returns false.
        /// </summary>
        bool _noRepeatGjl = true;
        /// <summary>
        /// Reset to true at the start of MoveToDb. Any per-record failure clears it without
        /// stopping the import, so the remaining rows are still written.
        /// </summary>
        bool _moveSucceeded = true;
        /// <summary>
        /// Built from 人材机汇总表 in MonomialAndUnitToDb before any unit is written. The resource-row
        /// writers and WriteZyRcjXhl look records up here by 人材机ID, so it must be filled before
        /// them.
        /// </summary>
        private Dictionary<int, 人材机汇总表记录> _resourcesDictionary;
        /// <summary>
        /// Deserialized once in the constructor and read by every writer. Nothing in this class
        /// replaces it afterwards.
        /// </summary>
        private readonly 浙江省建设工程计价成果文件数据标准 _project;

        public 浙江省建设工程计价成果文件数据标准 Project => _project;

        /// <summary>
        /// 变量配置
        /// </summary>
        DzpbVarChangeHelper _dzpbVarHelper;

        /// <summary>
        /// Reset for each 计日工表 and increased only by record rows, not title rows. Its final value
        /// becomes the SelfPay of the "总计" row.
        /// </summary>
        private double _sumQSumTotalQrgLimite = 0d;
        /// <summary>
        /// Counts 专业工程 across all 单位工程 of the project, so sid values never repeat within one
        /// import. The first 专业工程 gets 1, the second 2, even when they belong to different 单位工程.
        /// </summary>
        private int _ownsid = 0;
        /// <summary>
        /// Reset to 0 in Unit2Db. It sums 暂估合价 of every 分部分项 list record of the current 专业工程,
        /// including records nested under sub-titles.
        /// </summary>
        private double fbfxZgjSum = 0d;
        /// <summary>
        /// The same running sum as fbfxZgjSum, but for the technical-measure list records of the
        /// current 专业工程.
        /// </summary>
        private double jscsZgjSum = 0d;
        /// <summary>
        /// Set in Unit2Db from TypeConfig by the 专业类型 of the current 专业工程. InsertXStdFee prefixes
        /// it onto the Mark of every standard-rate row.
        /// </summary>
        private string zyToken = "";

        /// <summary>
        /// 给定xml文件与SQLite数据库文件，转换
        /// </summary>
        /// <param name="aXmlFile"></param>
        /// <param name="adbFile"></param>
        public PmDbByBusiness(string aXmlFile, string adbFile)
                : base(aXmlFile, adbFile)
        {

            // The mapping file sits at a fixed path under AppHelper.AppDir and is loaded before
            // deserialization, so _dzpbVarHelper is ready before any write.
            GetDictionary(System.IO.Path.Combine(AppHelper.AppDir, "Config\\Input\\浙江\\台州湾\\DzpbVar.xml"));
            // Reads the XML as UTF-8 and assigns the same object to both _project and the static
            // NortaZaBuildConservancyData.NortaZaBuildConservancyxml. An exception from
            // deserialization leaves the constructor, and no database is created.
            NortaZaBuildConservancyData.NortaZaBuildConservancyxml = _project = ServiceContract.drarolia.Public.XmlSerializerHelper.XmlDeserializeFromFileByStream<浙江省建设工程计价成果文件数据标准>(aXmlFile, Encoding.UTF8);
            // The database file path passed here becomes the SQLite data source. Tables are
            // created now, so MoveToDb can run straight after construction.
            CreateDb(adbFile);
        }

        /// <summary>
        /// Loads the variable configuration into _dzpbVarHelper. The lookups through that helper
        /// supply the Mark codes of project info, fee, rate, other-item and 计日工 rows.
        /// </summary>
        private void GetDictionary(String path)
        {
            // When the file is missing, an error box is queued and construction continues with
            // _dzpbVarHelper still unset.
            if (!System.IO.File.Exists(path))
            {
                ShowError("变量表不存在，请联系客服处理！");
            }
            else
            {
                // LoadWholeProject parses the whole mapping file once. The change helper wraps the
                // result, and all later code-to-Mark lookups go through it.
                PmsIndexs _wholeProjetVar = DzpbVarHelper.LoadWholeProject(path);
                _dzpbVarHelper = new DzpbVarChangeHelper(_wholeProjetVar);
            }
        }

        /// <summary>
        /// Posts the error box to the UI dispatcher at background priority without blocking the
        /// caller; with no WPF application no message is shown. Kept in its own method so the
        /// import itself compiles and runs where no WPF is loaded.
        /// </summary>
        private static void ShowError(string message)
        {
            System.Windows.Application.Current?.Dispatcher?.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                BZMessageBoxEx.Error(message);
            }));
        }

        /// <summary>
        /// Initialises the ORM connection with "Data Source=" plus the given path and the assembly
        /// holding DbBase. It then reflects over the public fields of DbBase and opens a table
        /// adapter for each field type that carries TableAttribute, all inside one CoverTables
        /// transaction. It returns the connection it created.
        /// </summary>
        public DbConnection CreateDb(string aConnectStr)
        {
            // 注入dll文件
            DbConnection.Initialise("Data Source=" + aConnectStr,
                                       Assembly.GetAssembly(typeof(DbBase)));

            _pmDatabase = new DbBase();
            // Only the runtime type is used here: its public fields list the tables that may need
            // creating.
            Type typeDbBase = _pmDatabase.GetType();
            // 获取表
            FieldInfo[] dbBaseFields = typeDbBase.GetFields();

            // Kept in _conn so Dispose can close it. It is created after Initialise has set the
            // connection string.
            _conn = new DbConnection();

            // 创建所有的表
            using (DbTransaction trans = DbTransaction.Open(SqliteTransactionType.CoverTables))
            {
                // Each field of DbBase stands for one table. Its declared type is the record class
                // whose attributes decide whether a table is opened.
                foreach (var fieldInfo in dbBaseFields)
                {
                    // Attributes are read from the field's type, not from the field, so a
                    // TableAttribute placed on the field itself is not seen.
                    Attribute[] allAttrs = Attribute.GetCustomAttributes(fieldInfo.FieldType);
                    foreach (Attribute attrCurAll in allAttrs)
                    {
                        // Only types marked with TableAttribute get an adapter. Other public
                        // fields of DbBase are passed over.
                        if (attrCurAll is TableAttribute)
                        {
                            // 用反射获取表类型创建表
                            ReflectionCreateDb reflectCreateDb = new ReflectionCreateDb();
                            MethodInfo method1 = reflectCreateDb.GetType().GetMethod("DisplayType");
                            if (method1 != null)
                                method1.MakeGenericMethod(new Type[] { typeof(string) })
                                                .Invoke(reflectCreateDb, null);

                            // Generic nested types are found by their backtick-arity name.
                            // MakeGenericType closes OpenDb over the field's record type, and the
                            // static Open then calls TableAdapter<T>.Open for it. The
                            // null-conditional skips the call when no public static Open is found.
                            Type innerClassType = reflectCreateDb.GetType().GetNestedType("OpenDb`1");
                            innerClassType.
                                    MakeGenericType(fieldInfo.FieldType).
                                    GetMethod("Open", BindingFlags.Public | BindingFlags.Static)?.
                                    Invoke(null, null);
                        }
                    }
                }
                // Commits the table creation before MoveToDb opens its own transaction.
                trans.Commit();
            }
            return _conn;
        }

        /// <summary>
        /// 写入计价时硬件锁
        /// </summary>
        private void WriteHardwareInfo()
        {
            // The try covers only reading the lock number. When 建设项目信息表 is null the exception is
            // logged, and AppHelper.LockNumber keeps its earlier value, which is still written
            // below.
            try
            {
                AppHelper.LockNumber = _project?.建设项目信息表.预算锁号;
            }
            catch (Exception ex)
            {
                BundleActivator.Log.Error($"读取计价锁异常：{ex}");
            }
            // Each WMI query asks for the first device of its kind (index 0). The four values are
            // stored as they come back.
            string cpuId = WmiHelper.GetCpuId(0);
            string mainBoardId = WmiHelper.GetBaseBoardSn();
            string diskId = WmiHelper.GetDiskDriverId(0);
            string macAdd = WmiHelper.GetMacAddress(0);
            // Writes a single hardware row with Id 1 and FileId 1. The budget lock is taken from
            // AppHelper.LockNumber as set just above, and the bid lock is left empty.
            _pmDatabase.hardwareInfo = new HardwareInfo()
            {
                Id = 1,
                Bidlock = string.Empty,
                Budgetlock = AppHelper.LockNumber,
                FileId = 1,
                Cpu = cpuId,
                Mac = macAdd,
                Harddisk = diskId,
                Motherboard = mainBoardId
            };
            // 重新生成主键
            _pmDatabase.hardwareInfo.ResetIndex();
            _pmDatabase.hardwareInfo.Save();
        }

        /// <summary>
        /// 写入工程信息
        /// </summary>
        private void WriteProjectInfo()
        {
            // Turns each XML-attribute property of 建设项目信息表 into one OInfo row with Pid 1. Code is
            // the property name, Mark is the code mapped from that name, and Name is the value as
            // text.
            PropertyInfo[] proInfoTemp =
                    _project.建设项目信息表.GetType().GetProperties();
            foreach (PropertyInfo ppi in proInfoTemp)
            {
                // Despite the variable name, properties that lack XmlAttributeAttribute are the
                // ones skipped. Element-mapped properties such as child lists never produce rows.
                var attrPropertyToIgnore = Attribute.GetCustomAttribute(ppi, typeof(XmlAttributeAttribute));
                if (attrPropertyToIgnore == null)
                {
                    continue;
                }
                // A new OInfo replaces the previous one for every property, and each gets its own
                // generated Id.
                _pmDatabase.oinfo = new OInfo() { Pid = 1 };
                // id
                _pmDatabase.oinfo.Id = _pmDatabase.oinfo.GenerateId();
                //编码
                _pmDatabase.oinfo.Code = ppi.Name;
                //匹配编码 关联数据
                string mark = _dzpbVarHelper.GetDzpbVarByFeeName(_dzpbVarHelper.ZtVarConfig.Info, ppi.Name);
                // When the name has no entry in ZtVarConfig.Info, Mark is left unset instead of
                // being set to an empty value.
                if (!string.IsNullOrEmpty(mark))
                {
                    _pmDatabase.oinfo.Mark = mark;
                }
                //专业类型
                _pmDatabase.oinfo.Location = 13;
                //内容
                object oTemp = ppi.GetValue(_project.建设项目信息表, null);
                // A null value leaves Name unset. An enum value is written as its XmlEnum text
                // rather than its member name, so Name matches the string used in the XML.
                if (oTemp != null)
                    _pmDatabase.oinfo.Name = oTemp.GetType().IsEnum ? EnumHelper.GetXmlEnumAttribute(oTemp as Enum) : Convert.ToString(oTemp);

                _pmDatabase.oinfo.Save();
            }
            // The three tender, control-price and bid information tables are optional. Each one
            // present goes through the same per-property mapping, and a null table writes nothing.
            if ( _project.建设项目招标信息表 != null )
                Writexx(_project.建设项目招标信息表.GetType().GetProperties(), _project.建设项目招标信息表);

            if ( _project.建设项目招标控制价信息表 != null )
                Writexx(_project.建设项目招标控制价信息表.GetType().GetProperties(), _project.建设项目招标控制价信息表);

            if ( _project.建设项目投标报价信息表 != null )
                Writexx(_project.建设项目投标报价信息表.GetType().GetProperties(), _project.建设项目投标报价信息表);
        }

        /// <summary>
        /// The same per-property mapping as in WriteProjectInfo, taking any object. Every row still
        /// gets Pid 1 and Location 13, and Mark is looked up in ZtVarConfig.Info.
        /// </summary>
        private void Writexx(PropertyInfo[] temp, object obj)
        {
            // An empty property array writes nothing and returns at once.
            if ( temp.Length == 0 )
                return;
            foreach ( PropertyInfo ppi in temp )
            {
                var attrPropertyToIgnore = Attribute.GetCustomAttribute(ppi, typeof(XmlAttributeAttribute));
                if ( attrPropertyToIgnore == null )
                {
                    continue;
                }
                _pmDatabase.oinfo = new OInfo() { Pid = 1 };
                // id
                _pmDatabase.oinfo.Id = _pmDatabase.oinfo.GenerateId();
                //编码
                _pmDatabase.oinfo.Code = ppi.Name;
                //匹配编码 关联数据
                string mark = _dzpbVarHelper.GetDzpbVarByFeeName(_dzpbVarHelper.ZtVarConfig.Info, ppi.Name);
                if ( !string.IsNullOrEmpty(mark) )
                {
                    _pmDatabase.oinfo.Mark = mark;
                }
                //专业类型
                _pmDatabase.oinfo.Location = 13;
                //内容
                object oTemp = ppi.GetValue(obj, null);
                if ( oTemp != null )
                    _pmDatabase.oinfo.Name = oTemp.GetType().IsEnum ? EnumHelper.GetXmlEnumAttribute(oTemp as Enum) : Convert.ToString(oTemp);

                _pmDatabase.oinfo.Save();
            }
        }


        /// <summary>
        /// 移动到数据库
        /// </summary>
        public bool MoveToDb()
        {
            // Reset on every call, so a result from an earlier run does not carry over.
            // _noRepeatGjl is not reset here.
            _moveSucceeded = true;
            // Hardware, project info and the whole unit tree are written inside one transaction,
            // in that order.
            using ( DbTransaction trans = DbTransaction.Open(SqliteTransactionType.CoverTables) )
            {
                WriteHardwareInfo();
                WriteProjectInfo();
                // A false result marks the run as failed, but the transaction is still committed,
                // so rows written before the failure remain in the file.
                if ( !MonomialAndUnitToDb() )
                {
                    _moveSucceeded = false;
                }

                trans.Commit();
            }
            // The duplicate-resource flag is checked first. When it is false the method returns
            // false whatever _moveSucceeded holds.
            if ( !_noRepeatGjl ) return _noRepeatGjl;
            return _moveSucceeded;
        }

        /// <summary>
        /// Builds the resource lookup, then for each 单位工程 writes a BpMonomial row, a summary
        /// FeeType row and one FeeType row per XML-attribute property, and then each of its 专业工程.
        /// It returns false on a duplicate resource or on a 单位工程 with no matching info. A failed
        /// 专业工程 only clears _moveSucceeded, and the method still returns true.
        /// </summary>
        private bool MonomialAndUnitToDb()
        {
            // Gives each 单位工程 its 1-based position, used as both BpMonomial Id and pid. For
            // example, the third 单位工程 gets Id 3, and all of its fee and 专业工程 rows carry Mid or Pid
            // 3.
            int iSingleIndex = 0;
            _resourcesDictionary = new Dictionary<int, 人材机汇总表记录>();
            _resourcesDictionary.Clear();
            //构造人材机资源表
            foreach ( 人材机汇总表记录 gljTemp in _project.项目数据信息.人材机汇总表 )
            {
                // Stops before any 单位工程 is written. For example, two records with 人材机ID 5 show the
                // error and clear _noRepeatGjl.
                if ( _resourcesDictionary.ContainsKey(gljTemp.人材机ID) )
                {
                    ShowError("导入失败，存在重复人材机记录！");
                    _noRepeatGjl = false;
                    return false;
                }
                _resourcesDictionary.Add(gljTemp.人材机ID, gljTemp);
            }
            foreach ( 单位工程列表 dwNode in _project.项目数据信息.单位工程列表 )
            {
                ++iSingleIndex;
                // Pairs the list node with its info record by 单位工程代码. Find returns the first
                // match.
                单位工程信息表 dwInfo = _project.项目数据信息.整体工程信息表.单位工程信息表.Find((_) => _.单位工程代码.Equals(dwNode.单位工程代码));
                // Stops the whole loop: later 单位工程 are not written, while earlier ones stay saved.
                if ( dwInfo == null )
                    return false;
                _pmDatabase.bP_Monomial = new BpMonomial() { Guid = dwNode.单位工程代码, Name = dwNode.单位工程名称, SubCode = 1 };
                // pid is the same value as the BpMonomial Id. It is the parent key passed to every
                // row under this 单位工程.
                long pid = _pmDatabase.bP_Monomial.Id = iSingleIndex;
                _pmDatabase.bP_Monomial.Price = Convert.ToDouble(dwInfo.单位工程金额);
                // Adds the two provisional totals. For example, 100 and 50 give a PaymentCap of
                // 150.
                _pmDatabase.bP_Monomial.PaymentCap = Convert.ToDouble(dwInfo.专业工程暂估价合计) + Convert.ToDouble(dwInfo.材料暂估价合计);
                _pmDatabase.bP_Monomial.AmountWhole = Convert.ToDouble(dwInfo.安全文明施工费合计);
                _pmDatabase.bP_Monomial.Surcharge = Convert.ToDouble(dwInfo.规费合计);
                _pmDatabase.bP_Monomial.Duration = Convert.ToDouble(dwInfo.税金合计);
                _pmDatabase.bP_Monomial.Remark = dwInfo.备注;

                #region 将 浙江标准新格式 当中的 单位工程层数据 写入程序数据库表 BpMonomial 表 

                //Ny表 单位工程写入到数据库
                _pmDatabase.bP_Monomial.Save();

                //单位工程 专业汇总 费用
                _pmDatabase.QfeeTable = new FeeType() { Pid = pid };
                // This summary row carries the fixed Mark "Single_Whole", which sets it apart from
                // the per-property rows that follow under the same pid.
                _pmDatabase.QfeeTable.Id = _pmDatabase.QfeeTable.GenerateId();
                _pmDatabase.QfeeTable.Name = dwInfo.单位工程名称;
                _pmDatabase.QfeeTable.Code = dwInfo.单位工程代码;
                _pmDatabase.QfeeTable.SelfPay = Convert.ToDouble(dwInfo.单位工程金额);
                _pmDatabase.QfeeTable.RegistrationFee = Convert.ToDouble(dwInfo.人工费合计);
                _pmDatabase.QfeeTable.ProcedureFee = Convert.ToDouble(dwInfo.机械费合计);
                _pmDatabase.QfeeTable.ClinicalFee = Convert.ToDouble(dwInfo.材料费合计);
                _pmDatabase.QfeeTable.AzFee = Convert.ToDouble(dwInfo.税金合计);
                _pmDatabase.QfeeTable.Surcharge = Convert.ToDouble(dwInfo.规费合计);
                _pmDatabase.QfeeTable.LimitItem = Convert.ToDouble(dwInfo.利润合计);
                _pmDatabase.QfeeTable.Mark = "Single_Whole";
                _pmDatabase.QfeeTable.Remark = dwInfo.备注;
                _pmDatabase.QfeeTable.Save();

                //单位工程 专业汇总 费用
                PropertyInfo[] channelPropertiesSingleInfo =
                        dwInfo.GetType().GetProperties();
                // Each XML-attribute property of the 单位工程 info becomes its own FeeType row, in the
                // same way as WriteProjectInfo. Here the Mark comes from DwVarConfig.FeeVarList
                // through GetDzpbVarByPms2.
                foreach ( PropertyInfo ppi2 in channelPropertiesSingleInfo )
                {
                    var attrPropertyToIgnore = Attribute.GetCustomAttribute(ppi2,
                                                                            typeof(XmlAttributeAttribute));
                    if ( attrPropertyToIgnore == null )
                    {
                        continue;
                    }
                    _pmDatabase.QfeeTable = new FeeType() { Pid = pid };
                    _pmDatabase.QfeeTable.Id = _pmDatabase.QfeeTable.GenerateId();
                    //编码
                    _pmDatabase.QfeeTable.Code = ppi2.Name;

                    //与系统匹配编码
                    string mark = _dzpbVarHelper.GetDzpbVarByPms2(_dzpbVarHelper.DwVarConfig.FeeVarList, ppi2.Name);
                    if ( !string.IsNullOrEmpty(mark) )
                    {
                        _pmDatabase.QfeeTable.Mark = mark;
                    }

                    //专业类型
                    _pmDatabase.QfeeTable.Location = 13;
                    //内容
                    object oTemp = ppi2.GetValue(dwInfo, null);
                    if ( oTemp != null )
                        _pmDatabase.QfeeTable.Name = oTemp.GetType().IsEnum ? EnumHelper.GetXmlEnumAttribute(oTemp as Enum) : Convert.ToString(oTemp);
                    _pmDatabase.QfeeTable.Save();
                }

                #endregion

                #region 将 浙江标准新格式 当中的 专业工程层数据 写入程序数据库表


                // Every 专业工程 of this 单位工程 is attempted. A false result clears _moveSucceeded, and
                // the loop still continues with the next one.
                foreach ( 专业工程列表 zyNode in dwNode.专业工程列表 )
                {
                    if ( !Unit2Db(pid, zyNode, dwInfo) )
                    {
                        _moveSucceeded = false;
                    }
                }
                #endregion
            }
            return true;
        }

        /// <summary>
        /// Writes one FeeRow per 工程项目费用汇总表 record, with Pid = sid of the 专业工程 and Mid = pid of the
        /// 单位工程. Each row gets a fresh GUID as Uid.
        /// </summary>
        private void WriteXFee(long pid, long sId, 专业工程列表 unit)
        {


            foreach ( 工程项目费用汇总表记录 feeItem in unit.工程项目费用汇总表 )
            {
                _pmDatabase.XfeeTable = new FeeRow() { Uid = Guid.NewGuid().ToString(), Pid = sId, Mid = pid, Fid = 1, Location = 13 };
                _pmDatabase.XfeeTable.Id = _pmDatabase.XfeeTable.GenerateId();
                _pmDatabase.XfeeTable.Code = feeItem.序号;
                _pmDatabase.XfeeTable.Name = feeItem.费用名称;
                _pmDatabase.XfeeTable.ExtraRemark = feeItem.费用计算式;
                _pmDatabase.XfeeTable.SelfPay = Convert.ToDouble(feeItem.金额);
                _pmDatabase.XfeeTable.FixedFee = Convert.ToDouble(feeItem.费率);
                _pmDatabase.XfeeTable.Remark = feeItem.备注;
                //字典转换
                _pmDatabase.XfeeTable.Mark = _dzpbVarHelper.GetDzpbVarByPms2(_dzpbVarHelper.ZyVarConfig.FeeVarList, 
                        feeItem.费用类别.ToString());
                _pmDatabase.XfeeTable.Save();
            }
            
        }

        /// <summary>
        /// 插入专业工程归集项
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="sid"></param>
        /// <param name="mx"></param>
        /// <param name="rid"></param>
        private void InsertXStdFee(long mid, long sid, 标准费率明细表 mx, ref long rid)
        {
            // The caller in Unit2Db also increments rid before each call, so RecordIndex advances
            // by two per row. Starting from 0, the first row gets 2 and the second gets 4.
            rid++;
            _pmDatabase.XstdFeeTable = new StandardFeeType2() { Pid = sid, Mid = mid, RecordIndex = rid };
            _pmDatabase.XstdFeeTable.Id = _pmDatabase.XstdFeeTable.GenerateId();
            _pmDatabase.XstdFeeTable.Uid = Guid.NewGuid().ToString();
            _pmDatabase.XstdFeeTable.Code = mx.序号;
            _pmDatabase.XstdFeeTable.Name = mx.名称;
            // The mapped code for 类别 is prefixed with zyToken of the current 专业工程, so the same 类别
            // gets a different Mark under a different 专业类型. If the lookup yields null, Mark is the
            // token alone.
            _pmDatabase.XstdFeeTable.Mark = zyToken + _dzpbVarHelper.GetDzpbVarByPms2(_dzpbVarHelper.ZyVarConfig.StdFeeVarList, 
                                                                                  mx.类别.ToString());
            _pmDatabase.XstdFeeTable.FixedFee = Convert.ToDouble(mx.费率);
            _pmDatabase.XstdFeeTable.Save();
        }
        /// <summary>
        /// 写入分部分项
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="sid"></param>
        /// <param name="fb"></param>
        private long InsertFb2XFbfx(long mid, long sid, 分部分项工程量清单表标题 fb)
        {
            // Writes a title row with Type 1, then walks its Items in order and recurses into
            // sub-titles. Every descendant is saved with the same Pid (sid) and Mid as this title;
            // the title's own id is not passed down.
            _pmDatabase.XfbfxTable = new BillDivisionItem();
            long newid = _pmDatabase.XfbfxTable.Id = _pmDatabase.XfbfxTable.GenerateId();
            _pmDatabase.XfbfxTable.Code = fb.序号;
            _pmDatabase.XfbfxTable.Pid = sid;
            _pmDatabase.XfbfxTable.Mid = mid;
            _pmDatabase.XfbfxTable.Location = 13;
            _pmDatabase.XfbfxTable.Fid = 1;

            _pmDatabase.XfbfxTable.Name = fb.名称;
            _pmDatabase.XfbfxTable.Remark = fb.备注;

            _pmDatabase.XfbfxTable.Type = Convert.ToInt64(1);
            _pmDatabase.XfbfxTable.SelfPay = Convert.ToDouble(fb.合价);
            _pmDatabase.XfbfxTable.Save();
            // Items of any other type match neither case and are ignored.
            foreach ( var item in fb.Items )
            {
                switch ( item )
                {
                    case 分部分项工程量清单表标题 subFB:
                        InsertFb2XFbfx(mid, sid, subFB);
                        break;

                    case 分部分项工程量清单表记录 qd:
                        InsertQd2XFbfx(mid, sid, qd);
                        break;
                }
            }
            return newid;
        }


        /// <summary>
        /// 插入分部分项工程量清单数据
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="sId"></param>
        /// <param name="qd"></param>
        private long InsertQd2XFbfx(long mid, long sId, 分部分项工程量清单表记录 qd)
        {
            // Writes one bill record with Type 8, so records can be told apart from title rows
            // (Type 1) and analysis rows (Type 10) in the same table. After saving, it writes the
            // record's analysis and resource rows through DjFxb.
            _pmDatabase.XfbfxTable = new BillDivisionItem();
            long newid = _pmDatabase.XfbfxTable.Id = _pmDatabase.XfbfxTable.GenerateId();
            _pmDatabase.XfbfxTable.Pid = sId;
            _pmDatabase.XfbfxTable.Mid = mid;
            _pmDatabase.XfbfxTable.Location = 13;
            _pmDatabase.XfbfxTable.Fid = 1;
            _pmDatabase.XfbfxTable.Type = 8;
            _pmDatabase.XfbfxTable.ItemIndex = Convert.ToInt64(qd.序号);
            _pmDatabase.XfbfxTable.Code = qd.项目编码;
            _pmDatabase.XfbfxTable.Name = qd.项目名称;
            _pmDatabase.XfbfxTable.StandardDescription = qd.项目特征;
            _pmDatabase.XfbfxTable.Unit = qd.计量单位;
            _pmDatabase.XfbfxTable.Amount = Convert.ToDouble(qd.工程数量);
            _pmDatabase.XfbfxTable.UpperLimit = Convert.ToDouble(qd.综合单价);
            _pmDatabase.XfbfxTable.SelfPay = Convert.ToDouble(qd.综合合价);
            _pmDatabase.XfbfxTable.RegistrationFee = Convert.ToDouble(qd.人工费);
            _pmDatabase.XfbfxTable.ProcedureFee = Convert.ToDouble(qd.机械费);
            _pmDatabase.XfbfxTable.ClinicalFee = Convert.ToDouble(qd.材料费);
            _pmDatabase.XfbfxTable.ManagementFee = Convert.ToDouble(qd.管理费);
            _pmDatabase.XfbfxTable.LaborFee = Convert.ToDouble(qd.利润);
            _pmDatabase.XfbfxTable.RiskFee = Convert.ToDouble(qd.风险费用);
            //因为 以前没有暂估价 今年才更新 原先该字段没有 ， 故  改动
            _pmDatabase.XfbfxTable.LimitPrice = Convert.ToDouble(qd.暂估合价);
            // Only 数据类型 4 sets ClinicalLimitPrice, and only 2 sets Coefficient to 1. Any other
            // value leaves both fields unset.
            switch ( qd.数据类型 )
            {
                case 4: //暂估单价项目
                    _pmDatabase.XfbfxTable.ClinicalLimitPrice = Convert.ToDouble(qd.暂定综合单价);
                    break;
                case 2: //附加清单
                    _pmDatabase.XfbfxTable.Coefficient = 1;
                    break;
            }
            // Added for every record, whatever its 数据类型. Unit2Db reads the total when it computes
            // PaymentCap.
            fbfxZgjSum += Convert.ToDouble(qd.暂估合价);

            _pmDatabase.XfbfxTable.CappedPrice = Convert.ToDouble(qd.控制价金额);
            _pmDatabase.XfbfxTable.Upll = Convert.ToDouble(qd.最低限价);
            _pmDatabase.XfbfxTable.Upul = Convert.ToDouble(qd.最高限价);
            // Each Self* amount is the unit cost times the quantity, rounded to two places. For
            // example, 人工费 12.5 × 工程数量 0.333 = 4.1625, stored as 4.16.
            _pmDatabase.XfbfxTable.SelfRegistrationFee = GetFormatDoubleValue(qd.人工费 * qd.工程数量, 2);
            _pmDatabase.XfbfxTable.SelfProcedureFee = GetFormatDoubleValue(qd.机械费 * qd.工程数量, 2);
            _pmDatabase.XfbfxTable.SelfClinicalFee = GetFormatDoubleValue(qd.材料费 * qd.工程数量, 2);
            _pmDatabase.XfbfxTable.SelfManagementFee = GetFormatDoubleValue(qd.管理费 * qd.工程数量, 2);
            _pmDatabase.XfbfxTable.SelfRiskFee = GetFormatDoubleValue(qd.风险费用 * qd.工程数量, 2);
            _pmDatabase.XfbfxTable.SelfLaborFee = GetFormatDoubleValue(qd.利润 * qd.工程数量, 2);
            // 未计价材料费 is copied as it stands and is not multiplied by the quantity.
            _pmDatabase.XfbfxTable.SelfAzFee = Convert.ToDouble(qd.未计价材料费);
            _pmDatabase.XfbfxTable.Remark = qd.备注;
            _pmDatabase.XfbfxTable.Save();
            // Runs after Save so the child rows can refer to newid. 项目编码 is passed on as the DeUid
            // of the resource rows.
            DjFxb(qd.分部分项综合单价分析表, qd.分部分项综合单价工料机分析表, mid, sId, qd.项目编码, newid);
            return newid;
        }

        /// <summary>
        /// 清单定额分析
        /// </summary>
        /// <param name="fxbList"></param>
        /// <param name="gljList"></param>
        /// <param name="mId"></param>
        /// <param name="sId"></param>
        /// <param name="bm"></param>
        /// <param name="id"></param>
        private bool DjFxb(List<分部分项综合单价分析表> fxbList, List<分部分项综合单价工料机分析表> gljList, long mId, long sId, string bm, long id)
        {
            // Analysis rows are written with Pid sId and recurse through InsertDemxXFbfx. Resource
            // rows get Sid = id (the owning bill or analysis row), Pid = sId and DeUid = bm.
            // Either list may be null, and the method always returns true.
            if ( fxbList != null )
                foreach ( 分部分项综合单价分析表 tempdemx in fxbList )
                {
                    // Each analysis row can hold its own nested analysis and resource lists, so
                    // this recursion follows them to any depth.
                    InsertDemxXFbfx(mId, sId, tempdemx);
                }
            if ( gljList != null )
                foreach ( 分部分项综合单价工料机分析表 tempDeSub in gljList ) // 定额子目人材机消耗量表
                {
                    Insert2XFbfxDeSub(mId, id, tempDeSub, bm, sId);
                }
            return true;
        }

        # region 将【分部分项综合单价分析表】固定表结构写入程序数据库
        /// <summary>
        /// 写入1行【分部分项综合单价分析】
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="sId"></param>
        /// <param name="de"></param>
        private long InsertDemxXFbfx(long mid, long sId, 分部分项综合单价分析表 de)
        {
            // Analysis rows use Type 10 and ItemIndex 1. Their 编码 is stored both as Uid and as
            // Code.
            _pmDatabase.XfbfxTable = new BillDivisionItem();
            long newid = _pmDatabase.XfbfxTable.Id = _pmDatabase.XfbfxTable.GenerateId();
            _pmDatabase.XfbfxTable.Pid = sId;
            _pmDatabase.XfbfxTable.Mid = mid;
            _pmDatabase.XfbfxTable.Location = 13;
            _pmDatabase.XfbfxTable.Fid = 1;
            _pmDatabase.XfbfxTable.Type = Convert.ToInt64(10);
            _pmDatabase.XfbfxTable.Uid = de.编码;
            _pmDatabase.XfbfxTable.ItemIndex = 1;
            _pmDatabase.XfbfxTable.Code = de.编码;
            _pmDatabase.XfbfxTable.Name = de.名称;
            _pmDatabase.XfbfxTable.Unit = de.单位;
            _pmDatabase.XfbfxTable.Amount = Convert.ToDouble(de.数量);
            _pmDatabase.XfbfxTable.RegistrationFee = Convert.ToDouble(de.人工费);
            _pmDatabase.XfbfxTable.ProcedureFee = Convert.ToDouble(de.机械费);
            _pmDatabase.XfbfxTable.ClinicalFee = Convert.ToDouble(de.材料费);
            _pmDatabase.XfbfxTable.ManagementFee = Convert.ToDouble(de.管理费);
            _pmDatabase.XfbfxTable.LaborFee = Convert.ToDouble(de.利润);
            _pmDatabase.XfbfxTable.RiskFee = Convert.ToDouble(de.风险费用);
            _pmDatabase.XfbfxTable.SelfRegistrationFee = GetFormatDoubleValue(de.人工费 * de.数量, 2);
            _pmDatabase.XfbfxTable.SelfProcedureFee = GetFormatDoubleValue(de.机械费 * de.数量, 2);
            _pmDatabase.XfbfxTable.SelfClinicalFee = GetFormatDoubleValue(de.材料费 * de.数量, 2);
            _pmDatabase.XfbfxTable.SelfManagementFee = GetFormatDoubleValue(de.管理费 * de.数量, 2);
            _pmDatabase.XfbfxTable.SelfLaborFee = GetFormatDoubleValue(de.利润 * de.数量, 2);
            _pmDatabase.XfbfxTable.SelfRiskFee = GetFormatDoubleValue(de.风险费用 * de.数量, 2);
            // Unlike the bill record path, 未计价材料费, 单价 and 合价 are rounded to two places here.
            // 未计价材料费 is still not multiplied by the quantity.
            _pmDatabase.XfbfxTable.SelfAzFee = GetFormatDoubleValue(de.未计价材料费,2);
            _pmDatabase.XfbfxTable.UpperLimit = GetFormatDoubleValue(de.单价,2);
            _pmDatabase.XfbfxTable.SelfPay = GetFormatDoubleValue(de.合价, 2);
            _pmDatabase.XfbfxTable.Remark = de.备注;

            _pmDatabase.XfbfxTable.Save();
            // Resource rows found under this analysis row take its newid as Sid, and its 编码 as
            // DeUid.
            DjFxb(de.分部分项综合单价分析表1, de.分部分项综合单价工料机分析表, mid, sId, de.编码, newid);
            return newid;
        }
        #endregion
        #region 将分类型的人材机 插入到程序数据库
        /// <summary>
        /// 根据 分部分项 id 和 subid 组装子工料机 （定额一起）
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="sId"></param>
        /// <param name="sub"></param>
        /// <param name="deuid"></param>
        /// <param name="pid"></param>
        /// <returns></returns>
        private long Insert2XFbfxDeSub(long mid, long sId, 分部分项综合单价工料机分析表 sub, string deuid, long pid)
        {
            // The Id is generated before any check, so it is returned even when no row is saved.
            _pmDatabase.InpatientFbfxSubTable = new InpatientFbfxSubRecord() { Sid = sId, RowIndex = mid, Mid = mid, Pid = pid };
            long newid = _pmDatabase.InpatientFbfxSubTable.Id = _pmDatabase.InpatientFbfxSubTable.GenerateId();
            try
            {
                // With an empty lookup, nothing is saved and no failure is flagged.
                if ( _resourcesDictionary.Count <= 0 )
                    return newid;
                // An 人材机ID missing from the summary is also skipped without saving. In this path
                // _moveSucceeded stays unchanged.
                if ( !_resourcesDictionary.ContainsKey(sub.人材机ID) )
                    return newid;
                人材机汇总表记录 gljdata = _resourcesDictionary[sub.人材机ID];
                if ( gljdata != null )
                {
                    _pmDatabase.InpatientFbfxSubTable.Index = Convert.ToInt64(gljdata.人材机ID);
                    _pmDatabase.InpatientFbfxSubTable.ClassName = gljdata.编码;
                    _pmDatabase.InpatientFbfxSubTable.Code = gljdata.人材机ID.ToString();
                    _pmDatabase.InpatientFbfxSubTable.DeUid = deuid;
                    // ClHl comes from this analysis line's 消耗量, while Amount below comes from the
                    // 消耗量 of the project-wide summary record.
                    _pmDatabase.InpatientFbfxSubTable.ClHl = Convert.ToDouble(sub.消耗量);
                    _pmDatabase.InpatientFbfxSubTable.Name = gljdata.名称;
                    _pmDatabase.InpatientFbfxSubTable.Unit = gljdata.单位;
                    _pmDatabase.InpatientFbfxSubTable.Status = gljdata.规格型号;
                    _pmDatabase.InpatientFbfxSubTable.Amount = Convert.ToDouble(gljdata.消耗量);
                    _pmDatabase.InpatientFbfxSubTable.Up = Convert.ToDouble(gljdata.实际价);
                    _pmDatabase.InpatientFbfxSubTable.Specification = Convert.ToDouble(sub.合价);
                    // Maps 人材机类别 to a row type. For example, 11 gives 4000 when 主要材料 is true and
                    // 2000 when it is false, 12 gives 8000, and 10 or any unlisted value gives
                    // 1000.
                    switch (gljdata?.人材机类别)
                    {
                        case 10: //人工
                            _pmDatabase.InpatientFbfxSubTable.Type = 1000;
                            break;
                        case 11:  //材料
                        case 13:  //商品混凝土
                        case 14:  //商品砂浆
                            _pmDatabase.InpatientFbfxSubTable.Type = (gljdata.主要材料) ? 4000 : 2000;
                            break;
                        case 12: //机械
                            _pmDatabase.InpatientFbfxSubTable.Type = 8000;
                            break;
                        default:  //人工
                            _pmDatabase.InpatientFbfxSubTable.Type = 1000;
                            break;
                    }
                    _pmDatabase.InpatientFbfxSubTable.Zc = gljdata.主要材料;
                    // True only when 招标材料 is exactly 1. Every other value gives false.
                    _pmDatabase.InpatientFbfxSubTable.Zgj = (gljdata.招标材料 == 1) ? true : false;
                    _pmDatabase.InpatientFbfxSubTable.Bz = gljdata.备注;
                }
                // Sits after the null check, so the row is saved with only its key fields when the
                // dictionary holds a null record.
                _pmDatabase.InpatientFbfxSubTable.Save();
            }
            catch ( Exception ex )
            {
                // Any exception during lookup or save shows and logs the same message naming the
                // 人材机ID, and clears _moveSucceeded. The loop in DjFxb then continues with the next
                // line.
                ShowError($"人材机汇总表不存在该资源{sub.人材机ID}");
                BundleActivator.Log.Error($"人材机汇总表不存在该资源{sub.人材机ID}:{ex}");
                _moveSucceeded = false;
            }
            return newid;
        }
        #endregion

        /// <summary>
        /// 写入技措项
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="sid"></param>
        /// <param name="fb"></param>
        private long InsertFb2XTec(long mid, long sid, 技术措施项目清单表标题 fb)
        {
            // Works like InsertFb2XFbfx but writes BillTechItem rows: a Type 1 title, then its
            // sub-titles and records in order, all with Pid sid and Mid mid.
            _pmDatabase.xtec = new BillTechItem();
            long newid = _pmDatabase.xtec.Id = _pmDatabase.xtec.GenerateId();
            _pmDatabase.xtec.Code = fb.序号;
            _pmDatabase.xtec.Pid = sid;
            _pmDatabase.xtec.Mid = mid;
            _pmDatabase.xtec.Location = 13;
            _pmDatabase.xtec.Fid = 1;
            _pmDatabase.xtec.Name = fb.名称;
            _pmDatabase.xtec.Remark = fb.备注;
            _pmDatabase.xtec.Type = Convert.ToInt64(1);
            _pmDatabase.xtec.SelfPay = Convert.ToDouble(fb.金额);
            _pmDatabase.xtec.Save();
            // Items of other types are ignored.
            foreach ( var item in fb.Items )
            {
                switch ( item )
                {
                    case 技术措施项目清单表标题 subTec:
                        InsertFb2XTec(mid, sid, subTec);
                        break;
                    case 技术措施项目清单表记录 qd:
                        InsertQd2XTec(mid, sid, qd);
                        break;
                }
            }

            return newid;
        }

        /// <summary>
        /// 插入技措子项
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="sId"></param>
        /// <param name="qd"></param>
        private long InsertQd2XTec(long mid, long sId, 技术措施项目清单表记录 qd)
        {
            // Works like InsertQd2XFbfx: a Type 8 row whose Self* amounts are unit cost times
            // quantity rounded to two places. Unlike the 分部分项 path, no SelfRiskFee is set here.
            _pmDatabase.xtec = new BillTechItem();
            long newid = _pmDatabase.xtec.Id = _pmDatabase.xtec.GenerateId();
            _pmDatabase.xtec.Pid = sId;
            _pmDatabase.xtec.Mid = mid;
            _pmDatabase.xtec.Location = 13;
            _pmDatabase.xtec.Fid = 1;
            _pmDatabase.xtec.Type = 8;
            _pmDatabase.xtec.ItemIndex = Convert.ToInt64(qd.序号);
            _pmDatabase.xtec.Code = qd.项目编码;
            _pmDatabase.xtec.Name = qd.项目名称;
            _pmDatabase.xtec.StandardDescription = qd.项目特征;
            _pmDatabase.xtec.Unit = qd.计量单位;
            _pmDatabase.xtec.Amount = Convert.ToDouble(qd.工程数量);
            _pmDatabase.xtec.UpperLimit = Convert.ToDouble(qd.综合单价);
            _pmDatabase.xtec.SelfPay = Convert.ToDouble(qd.综合合价);
            _pmDatabase.xtec.RegistrationFee = Convert.ToDouble(qd.人工费);
            _pmDatabase.xtec.ProcedureFee = Convert.ToDouble(qd.机械费);
            _pmDatabase.xtec.ClinicalFee = Convert.ToDouble(qd.材料费);
            _pmDatabase.xtec.ManagementFee = Convert.ToDouble(qd.管理费);
            _pmDatabase.xtec.LaborFee = Convert.ToDouble(qd.利润);
            _pmDatabase.xtec.RiskFee = Convert.ToDouble(qd.风险费);
            //因为 以前没有暂估价 今年才更新 原先该字段没有 ， 故  改动
            _pmDatabase.xtec.LimitPrice = Convert.ToDouble(qd.暂估合价);
            // 数据类型 4 sets ClinicalLimitPrice and 2 sets Coefficient to 1. Other values set
            // neither.
            switch ( qd.数据类型 )
            {
                case 4: //暂估单价项目
                    _pmDatabase.xtec.ClinicalLimitPrice = Convert.ToDouble(qd.暂定综合单价);
                    break;
                case 2: //附加清单
                    _pmDatabase.xtec.Coefficient = 1;
                    break;
            }
            // Added for every record of the current 专业工程. Unit2Db reads the total for PaymentCap.
            jscsZgjSum += Convert.ToDouble(qd.暂估合价);

            _pmDatabase.xtec.CappedPrice = Convert.ToDouble(qd.控制价金额);
            _pmDatabase.xtec.Upll = Convert.ToDouble(qd.最低限价);
            _pmDatabase.xtec.Upul = Convert.ToDouble(qd.最高限价);
            _pmDatabase.xtec.SelfRegistrationFee = GetFormatDoubleValue(qd.人工费 * qd.工程数量, 2);
            _pmDatabase.xtec.SelfProcedureFee = GetFormatDoubleValue(qd.机械费 * qd.工程数量, 2);
            _pmDatabase.xtec.SelfClinicalFee = GetFormatDoubleValue(qd.材料费 * qd.工程数量, 2);
            _pmDatabase.xtec.SelfManagementFee = GetFormatDoubleValue(qd.管理费 * qd.工程数量, 2);
            _pmDatabase.xtec.SelfLaborFee = GetFormatDoubleValue(qd.利润 * qd.工程数量, 2);
            _pmDatabase.xtec.SelfAzFee = Convert.ToDouble(qd.未计价材料费);
            _pmDatabase.xtec.Remark = qd.备注;
            _pmDatabase.xtec.Save();
            // Analysis and resource rows follow the save so they can refer to newid. 项目编码 becomes
            // their DeUid.
            TecDjFxb(qd.技术措施清单综合单价分析表, qd.技术措施清单综合单价工料机分析表, mid, sId, qd.项目编码, newid);
            return newid;
        }

        /// <summary>
        /// 技术措施定额
        /// </summary>
        /// <param name="fxbList"></param>
        /// <param name="gljList"></param>
        /// <param name="mId"></param>
        /// <param name="sId"></param>
        /// <param name="bm"></param>
        /// <param name="id"></param>
        private bool TecDjFxb(List<技术措施清单综合单价分析表> fxbList, List<技术措施清单综合单价工料机分析表> gljList, long mId, long sId, string bm, long id)
        {
            // Same structure as DjFxb. Analysis rows recurse through InsertDemxXTec, and resource
            // rows take Sid = id, Pid = sId and DeUid = bm. It always returns true.
            if ( fxbList != null )
                foreach ( 技术措施清单综合单价分析表 tempdemx in fxbList )
                {
                    InsertDemxXTec(mId, sId, tempdemx);
                }
            if ( gljList != null )
                foreach ( 技术措施清单综合单价工料机分析表 tempDeSub in gljList ) // 定额子目人材机消耗量表
                {
                    Insert2XTecDeSub(mId, id, tempDeSub, bm, sId);

                }
            return true;
        }

        # region 将【技术措施清单综合单价分析表】固定表结构写入程序数据库
        /// <summary>
        /// 写入1行【技术措施清单综合单价分析】
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="sId"></param>
        /// <param name="de"></param>
        private long InsertDemxXTec(long mid, long sId, 技术措施清单综合单价分析表 de)
        {
            // Type 10 analysis row, with 编码 used as both Uid and Code, and 单价, 合价 and 未计价材料费
            // rounded to two places.
            _pmDatabase.xtec = new BillTechItem();
            long newid = _pmDatabase.xtec.Id = _pmDatabase.xtec.GenerateId();
            _pmDatabase.xtec.Pid = sId;
            _pmDatabase.xtec.Mid = mid;
            _pmDatabase.xtec.Location = 13;
            _pmDatabase.xtec.Fid = 1;
            _pmDatabase.xtec.Type = Convert.ToInt64(10);
            _pmDatabase.xtec.Uid = de.编码;
            _pmDatabase.xtec.ItemIndex = 1;
            _pmDatabase.xtec.Code = de.编码;
            _pmDatabase.xtec.Name = de.名称;
            _pmDatabase.xtec.Unit = de.单位;
            _pmDatabase.xtec.Amount = Convert.ToDouble(de.数量);
            _pmDatabase.xtec.RegistrationFee = Convert.ToDouble(de.人工费);
            _pmDatabase.xtec.ProcedureFee = Convert.ToDouble(de.机械费);
            _pmDatabase.xtec.ClinicalFee = Convert.ToDouble(de.材料费);
            _pmDatabase.xtec.ManagementFee = Convert.ToDouble(de.管理费);
            _pmDatabase.xtec.LaborFee = Convert.ToDouble(de.利润);
            _pmDatabase.xtec.RiskFee = Convert.ToDouble(de.风险费用);
            _pmDatabase.xtec.SelfRegistrationFee = GetFormatDoubleValue(de.人工费 * de.数量, 2);
            _pmDatabase.xtec.SelfProcedureFee = GetFormatDoubleValue(de.机械费 * de.数量, 2);
            _pmDatabase.xtec.SelfClinicalFee = GetFormatDoubleValue(de.材料费 * de.数量, 2);
            _pmDatabase.xtec.SelfManagementFee = GetFormatDoubleValue(de.管理费 * de.数量, 2);
            _pmDatabase.xtec.SelfLaborFee = GetFormatDoubleValue(de.利润 * de.数量, 2);
            _pmDatabase.xtec.SelfRiskFee = GetFormatDoubleValue(de.风险费用 * de.数量, 2);
            _pmDatabase.xtec.SelfAzFee = GetFormatDoubleValue(de.未计价材料费,2);
            _pmDatabase.xtec.UpperLimit = GetFormatDoubleValue(de.单价,2);
            _pmDatabase.xtec.SelfPay = GetFormatDoubleValue(de.合价, 2);

            _pmDatabase.xtec.Remark = de.备注;

            _pmDatabase.xtec.Save();
            // Nested analysis and resource lists of this row are written under its newid.
            TecDjFxb(de.技术措施清单综合单价分析表1, de.技术措施清单综合单价工料机分析表, mid, sId, de.编码, newid);
            return newid;
        }
        #endregion

        /// <summary>
        /// 将定额数据插入数据库
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="sId"></param>
        /// <param name="sub"></param>
        /// <param name="deuid"></param>
        /// <param name="pid"></param>
        private long Insert2XTecDeSub(long mid, long sId, 技术措施清单综合单价工料机分析表 sub, string deuid, long pid)
        {
            // Same lookup, type mapping and failure handling as Insert2XFbfxDeSub, written to
            // BpXTecSubRcj. An empty lookup or an unknown 人材机ID returns the generated Id without
            // saving.
            _pmDatabase.bP_xTecSubRCJ = new BpXTecSubRcj() { Sid = sId, RowIndex = mid, Mid = mid, Pid = pid };
            long newid = _pmDatabase.bP_xTecSubRCJ.Id = _pmDatabase.bP_xTecSubRCJ.GenerateId();
            try
            {
                if ( _resourcesDictionary.Count <= 0 )
                    return newid;
                //判断键是否存在 重复索引异常
                if ( !_resourcesDictionary.ContainsKey(sub.人材机ID) )
                    return newid;
                人材机汇总表记录 gljdata = _resourcesDictionary[sub.人材机ID];
                if ( gljdata != null )
                {
                    _pmDatabase.bP_xTecSubRCJ.Index = Convert.ToInt64(gljdata.人材机ID);
                    _pmDatabase.bP_xTecSubRCJ.ClassName = gljdata.编码;
                    _pmDatabase.bP_xTecSubRCJ.Code = gljdata.人材机ID.ToString();
                    _pmDatabase.bP_xTecSubRCJ.DeUid = deuid;
                    _pmDatabase.bP_xTecSubRCJ.ClHl = Convert.ToDouble(sub.消耗量);
                    _pmDatabase.bP_xTecSubRCJ.Name = gljdata.名称;
                    _pmDatabase.bP_xTecSubRCJ.Unit = gljdata.单位;
                    _pmDatabase.bP_xTecSubRCJ.Status = gljdata.规格型号;
                    _pmDatabase.bP_xTecSubRCJ.Amount = Convert.ToDouble(gljdata.消耗量);
                    _pmDatabase.bP_xTecSubRCJ.Up = Convert.ToDouble(gljdata.实际价);
                    _pmDatabase.bP_xTecSubRCJ.Specification = Convert.ToDouble(sub.合价);
                    // 10 and unlisted categories give 1000, 12 gives 8000, and 11, 13 and 14 give
                    // 4000 or 2000 depending on 主要材料.
                    switch (gljdata?.人材机类别)
                    {
                        case 10: //人工
                            _pmDatabase.bP_xTecSubRCJ.Type = 1000;
                            break;
                        case 11:  //材料
                        case 13:  //商品混凝土
                        case 14:  //商品砂浆
                            _pmDatabase.bP_xTecSubRCJ.Type = ( gljdata.主要材料 ) ? 4000 : 2000;
                            break;
                        case 12: //机械
                            _pmDatabase.bP_xTecSubRCJ.Type = 8000;
                            break;
                        default:  //人工
                            _pmDatabase.bP_xTecSubRCJ.Type = 1000;
                            break;
                    }
                    _pmDatabase.bP_xTecSubRCJ.Zc = gljdata.主要材料;
                    _pmDatabase.bP_xTecSubRCJ.Zgj = ( gljdata.招标材料 == 1 ) ? true : false;
                    _pmDatabase.bP_xTecSubRCJ.Bz = gljdata.备注;
                }
                _pmDatabase.bP_xTecSubRCJ.Save();
            }
            catch ( Exception ex )
            {
                // Any exception is shown and logged with the 人材机ID and clears _moveSucceeded. The
                // caller's loop goes on.
                ShowError($"人材机汇总表不存在该资源{sub.人材机ID}");
                BundleActivator.Log.Error($"人材机汇总表不存在该资源{sub.人材机ID}:{ex}");
                _moveSucceeded = false;
            }
            return newid;
        }

        #region 将【组织措施项目表】固定表结构写入程序数据库
        /// <summary>
        /// Writes one XOrg row per 组织措施项目清单表 record, numbered 1, 2, 3… by RecordIndex within the
        /// 专业工程.
        /// </summary>
        private void WriteCsxm(long mid, long sid, 专业工程列表 unit)
        {

            int index = 0;
            foreach ( 组织措施项目清单表记录 csxm in unit.组织措施项目清单表 )
            {
                ++index;
                // 取费基数 is formatted with the invariant culture, so a value such as 1.5 is stored
                // as "1.5" whatever the machine's locale.
                _pmDatabase.xorg = new XOrg() { Uid = Guid.NewGuid().ToString(), Fid = 1, Location = 13, Pid = sid, Mid = mid, RecordIndex = index, Code = csxm.编码, Name = csxm.名称, ExtraRemark = Convert.ToString(csxm.取费基数, CultureInfo.InvariantCulture), SelfPay = Convert.ToDouble(csxm.金额), FixedFee = Convert.ToDouble(csxm.费率), Remark = csxm.备注 };
                //关联数据
                var mark = _dzpbVarHelper.GetDzpbVarByPms2(_dzpbVarHelper?.ZyVarConfig?.OrgVarList, csxm.数据类型.ToString());
                if ( !string.IsNullOrEmpty(mark) )
                {
                    _pmDatabase.xorg.Mark = mark;
                }

                // The Id is generated after all other fields are set, just before the save.
                _pmDatabase.xorg.Id = _pmDatabase.xorg.GenerateId();
                _pmDatabase.xorg.Save();
            }
        }
        #endregion

        #region 根据专业工程层数据 页面对应的树结构 将数据写入改变文件为 改为直接插入程序数据库
        /// <summary>
        /// 写入专业工程结构
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="unit"></param>
        /// <param name="dwNode"></param>
        private bool Unit2Db(long pid, 专业工程列表 unit, 单位工程信息表 dwNode)
        {
            // 专业工程 信息
            if ( unit is null )
                return false;
            // Pairs the 专业工程 list node with its info record inside the owning 单位工程. Both early
            // returns happen before _ownsid advances, so a skipped 专业工程 uses no sid.
            专业工程信息表 unitInfo = dwNode.专业工程信息表.Find(_ => _.专业工程代码.Equals(unit.专业工程代码));
            if ( unitInfo is null )
                return false;

            // The TypeConfig entry whose In equals the 专业类型 supplies zyToken here and the
            // BpSingleUnit Type (its Out) below.
            zyToken = _dzpbVarHelper.TypeConfig.TypeList.Find(_ => _.In.Equals((long)unitInfo.专业类型)).Token;

            //给字段赋予初始值 不然会计算出异常
            fbfxZgjSum = jscsZgjSum = 0;
            // sid is the new counter value. It is the Pid of every row written below and the Id of
            // the BpSingleUnit row saved last.
            _ownsid++;
            long sid = _ownsid;
            //专业工程归集汇总
            WriteXFee(pid, sid, unit);
            #region 将【专业工程，组织措施项目、安全文明工程措施项目、总承包服务费项、规费项目、其它项目】插入到程序数据库
            //费用标准
            if ( unit.标准费率表 != null )
            {
                //标准费用明细
                var rid = (long)0;
                // rid is incremented here and again inside InsertXStdFee, giving RecordIndex 2, 4,
                // 6… for successive rates.
                foreach ( var item in unit.标准费率表 )
                {
                    rid++;
                    InsertXStdFee(pid, sid, item, ref rid);
                }
            }
            //分部分项工程量清单
            WriteFbfxQd(pid, sid, unit);
            //技术措施清单
            WriteTecQd(pid, sid, unit);
            //组织措施项目
            WriteCsxm(pid, sid, unit);
            //其他项到程序数据库
            WriteOtherXm(pid, sid, unit);
            //按人材机消耗量
            WriteZyRcjXhl(pid, sid, unit);
            #endregion
            #region 专业工程层：专项工程暂估价 与 暂估材料
            double provisionalSum = Convert.ToDouble(unit?.其他项目清单表?.Find(b => b.类别.Equals(其他项目清单表标题类别.专项工程暂估价))?.金额) + fbfxZgjSum + jscsZgjSum;
            #endregion
            #region 将【专业工程 11 三类费用】存入单位工程
            //********写入专业工程******
            _pmDatabase.bP_SingleUnit = new BpSingleUnit() { FolderId = 1 };
            // Uses the same value as sid, which ties this row to all rows written above with Pid
            // sid. It is saved after them, inside the same transaction.
            _pmDatabase.bP_SingleUnit.Id = _ownsid;
            _pmDatabase.bP_SingleUnit.Pid = pid;
            //名字从专业工程结构中获取
            _pmDatabase.bP_SingleUnit.Name = unitInfo.专业工程名称;
            //专业工程编码
            _pmDatabase.bP_SingleUnit.Guid = unitInfo.专业工程代码;
            _pmDatabase.bP_SingleUnit.SubCode = 1;
            _pmDatabase.bP_SingleUnit.Type = _dzpbVarHelper.TypeConfig.TypeList.Find(_ => _.In.Equals((long)unitInfo.专业类型)).Out;
            _pmDatabase.bP_SingleUnit.Price = Convert.ToDouble(unitInfo.专业工程金额);
            //暂估价合计
            _pmDatabase.bP_SingleUnit.PaymentCap = provisionalSum;
            // Each of these three amounts is the 金额 of the first fee-summary row with the given
            // 费用类别. A missing row or list gives 0.
            _pmDatabase.bP_SingleUnit.AmountWhole = Convert.ToDouble(unit?.工程项目费用汇总表?.Find(_ => _.费用类别.Equals(1211))?.金额);
            _pmDatabase.bP_SingleUnit.Surcharge = Convert.ToDouble(unit?.工程项目费用汇总表?.Find(_ => _.费用类别.Equals(14))?.金额);
            _pmDatabase.bP_SingleUnit.Duration = Convert.ToDouble(unit?.工程项目费用汇总表?.Find(_ => _.费用类别.Equals(15))?.金额);
            _pmDatabase.bP_SingleUnit.Remark = unitInfo.备注;

            _pmDatabase.bP_SingleUnit.Save();

            #endregion

            return true;
        }
        /// <summary>
        /// 按人材机消耗量
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="sid"></param>
        /// <param name="unit"></param>
        private void WriteZyRcjXhl(long mid, long sid, 专业工程列表 unit)
        {
            // For each 专业人材机消耗量表 record, looks the resource up and writes it to the labour,
            // material or machine table by 人材机类别. Records of other categories write nothing.
            if ( null != unit.专业人材机消耗量表 )
                foreach ( 专业人材机消耗量表记录 sub in unit.专业人材机消耗量表 )
                {
                    // Stops processing the rest of this 专业工程's records and clears _moveSucceeded
                    // when the lookup is empty.
                    if ( _resourcesDictionary.Count <= 0 )
                    {
                        _moveSucceeded = false;
                        return;
                    }
                    // An unknown 人材机ID is logged and clears _moveSucceeded. It also ends the loop,
                    // so later records of this 专业工程 are not written.
                    if ( !_resourcesDictionary.ContainsKey(sub.人材机ID) )
                    {
                        _moveSucceeded = false;
                        BundleActivator.Log.Error($"人材机汇总表不存在该资源{sub.人材机ID}");
                        return;
                    }
                    人材机汇总表记录 gljdata = _resourcesDictionary[sub.人材机ID];
                    switch (gljdata.人材机类别)
                    {
                        case 11: //材料
                        case 13:
                        case 14:
                            // A row is skipped only when it is neither 主要材料 nor 甲供材料 and 招标材料 is
                            // outside 0–3. For example, 招标材料 3 with both flags false is written,
                            // while 招标材料 5 with both flags false is skipped.
                            if ( !( !gljdata.主要材料 && !gljdata.甲供材料 && gljdata.招标材料 != 0 && gljdata.招标材料 != 1 && gljdata.招标材料 != 2 ) || gljdata.招标材料 == 3 )
                            {
                                _pmDatabase.XclTable = new BillItem() { Pid = sid, Mid = mid };
                                _pmDatabase.XclTable.Id = _pmDatabase.XclTable.GenerateId();
                                _pmDatabase.XclTable.Code = gljdata.编码;
                                _pmDatabase.XclTable.Name = gljdata.名称;
                                _pmDatabase.XclTable.Source = gljdata.规格型号;
                                _pmDatabase.XclTable.Unit = gljdata.单位;
                                _pmDatabase.XclTable.Amount = Convert.ToDouble(sub.消耗量);
                                _pmDatabase.XclTable.UpperLimit = Convert.ToDouble(gljdata.实际价);
                                _pmDatabase.XclTable.SelfPay = Convert.ToDouble(sub.合价);
                                _pmDatabase.XclTable.Remark = gljdata.备注;
                                _pmDatabase.XclTable.Save();
                            }
                            // 招标材料 equal to 1 also passes the test above, so such a material is
                            // written to three tables: XclTable, XClLimited and JgType.
                            if ( gljdata.招标材料 == 1 )
                            {
                                _pmDatabase.xclLimited = new XClLimited() { Pid = sid, Mid = mid };
                                _pmDatabase.xclLimited.Id = _pmDatabase.xclLimited.GenerateId();
                                // ItemIndex carries the resource's 人材机ID, not a running position.
                                _pmDatabase.xclLimited.ItemIndex = gljdata.人材机ID;
                                _pmDatabase.xclLimited.Code = gljdata.编码;
                                _pmDatabase.xclLimited.Name = gljdata.名称;
                                _pmDatabase.xclLimited.Warning = gljdata.规格型号;
                                _pmDatabase.xclLimited.Unit = gljdata.单位;
                                _pmDatabase.xclLimited.Amount = Convert.ToDouble(sub.消耗量);
                                _pmDatabase.xclLimited.UpperLimit = Convert.ToDouble(gljdata.实际价);
                                _pmDatabase.xclLimited.SelfPay = Convert.ToDouble(sub.合价);
                                _pmDatabase.xclLimited.Remark = gljdata.备注;
                                _pmDatabase.xclLimited.Save();
                            }
                            if ( gljdata.招标材料 == 1 )
                            {
                                _pmDatabase.XjgTable = new JgType() { Pid = sid, Mid = mid };
                                _pmDatabase.XjgTable.Id = _pmDatabase.XjgTable.GenerateId();
                                _pmDatabase.XjgTable.Code = gljdata.编码;
                                _pmDatabase.XjgTable.Name = gljdata.名称;
                                _pmDatabase.XjgTable.Source = gljdata.规格型号;
                                _pmDatabase.XjgTable.Unit = gljdata.单位;
                                _pmDatabase.XjgTable.Amount = Convert.ToDouble(sub.消耗量);
                                _pmDatabase.XjgTable.UpperLimit = Convert.ToDouble(gljdata.实际价);
                                _pmDatabase.XjgTable.SelfPay = Convert.ToDouble(sub.合价);
                                _pmDatabase.XjgTable.Remark = gljdata.备注;
                                _pmDatabase.XjgTable.Save();
                            }
                            break;
                        case 10: //人工
                            // Labour rows use the same inclusion test as materials. The 招标材料 extra
                            // tables are written only for materials.
                            if ( !( !gljdata.主要材料 && !gljdata.甲供材料 && gljdata.招标材料 != 0 && gljdata.招标材料 != 1 && gljdata.招标材料 != 2 ) || gljdata.招标材料 == 3 )
                            {
                                _pmDatabase.XrgTable = new RgType() { Pid = sid, Mid = mid };
                                _pmDatabase.XrgTable.Id = _pmDatabase.XrgTable.GenerateId();
                                _pmDatabase.XrgTable.Code = gljdata.编码;
                                _pmDatabase.XrgTable.Name = gljdata.名称;
                                _pmDatabase.XrgTable.Source = gljdata.规格型号;
                                _pmDatabase.XrgTable.Unit = gljdata.单位;
                                _pmDatabase.XrgTable.Amount = Convert.ToDouble(sub.消耗量);
                                _pmDatabase.XrgTable.UpperLimit = Convert.ToDouble(gljdata.实际价);
                                _pmDatabase.XrgTable.SelfPay = Convert.ToDouble(sub.合价);
                                _pmDatabase.XrgTable.Remark = gljdata.备注;
                                _pmDatabase.XrgTable.Save();
                            }
                            break;
                        case 12: //机械
                            // Machine rows use the same inclusion test as materials and labour.
                            if ( !( !gljdata.主要材料 && !gljdata.甲供材料 && gljdata.招标材料 != 0 && gljdata.招标材料 != 1 && gljdata.招标材料 != 2 ) || gljdata.招标材料 == 3 )
                            {
                                _pmDatabase.XjxTable = new JxType() { Pid = sid, Mid = mid };
                                _pmDatabase.XjxTable.Id = _pmDatabase.XjxTable.GenerateId();
                                _pmDatabase.XjxTable.Code = gljdata.编码;
                                _pmDatabase.XjxTable.Name = gljdata.名称;
                                _pmDatabase.XjxTable.Source = gljdata.规格型号;
                                _pmDatabase.XjxTable.Unit = gljdata.单位;
                                _pmDatabase.XjxTable.Amount = Convert.ToDouble(sub.消耗量);
                                _pmDatabase.XjxTable.UpperLimit = Convert.ToDouble(gljdata.实际价);
                                _pmDatabase.XjxTable.SelfPay = Convert.ToDouble(sub.合价);
                                _pmDatabase.XjxTable.Remark = gljdata.备注;
                                _pmDatabase.XjxTable.Save();
                            }
                            break;
                    }
                }
        }

        /// <summary>
        /// 插入其他项目
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="sid"></param>
        /// <param name="obj"></param>
        /// <param name="rid"></param>
        private void InputQtxm(long mid, long sid, object obj, ref int rid)
        {
            // rid is shared by reference through the recursion, so numbering runs in visiting
            // order over titles and records together. For example, a title with two records,
            // followed by another record, gives 1, 2, 3 and 4.
            rid++;
            switch ( obj )
            {
                case 其他项目清单表标题 titleNode:
                    _pmDatabase.xother = new XOther() { Pid = sid, Mid = mid, RecordIndex = rid };
                    _pmDatabase.xother.Id = _pmDatabase.xother.GenerateId();
                    _pmDatabase.xother.Name = titleNode.名称;
                    _pmDatabase.xother.Code = titleNode.序号;
                    _pmDatabase.xother.SelfPay = Convert.ToDouble(titleNode.金额);
                    //字典转换
                    _pmDatabase.xother.Mark = _dzpbVarHelper.GetDzpbVarByPms2(_dzpbVarHelper.ZyVarConfig.OtherVarList, EnumHelper.GetXmlEnumAttribute(titleNode.类别));
                    _pmDatabase.xother.Save();
                    // Children are written straight after their title, so the RecordIndex order
                    // matches the order of the tree.
                    if ( titleNode.Items != null )
                    {
                        foreach ( var it in titleNode.Items )
                        {
                            InputQtxm(mid, sid, it, ref rid);
                        }
                    }
                    break;
                case 其他项目清单表记录 recordNode:
                    // Records additionally carry Unit and Remark, which title rows do not set.
                    _pmDatabase.xother = new XOther() { Pid = sid, Mid = mid, RecordIndex = rid };
                    _pmDatabase.xother.Id = _pmDatabase.xother.GenerateId();
                    _pmDatabase.xother.Name = recordNode.名称;
                    _pmDatabase.xother.Code = recordNode.序号;
                    _pmDatabase.xother.Unit = recordNode.单位;
                    _pmDatabase.xother.SelfPay = Convert.ToDouble(recordNode.金额);
                    _pmDatabase.xother.Remark = recordNode.备注;
                    //字典转换
                    _pmDatabase.xother.Mark = _dzpbVarHelper.GetDzpbVarByPms2(_dzpbVarHelper.ZyVarConfig.OtherVarList, EnumHelper.GetXmlEnumAttribute(recordNode.类别));
                    _pmDatabase.xother.Save();
                    break;
            }
        }
        /// <summary>
        /// 插入暂列金额项
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="sid"></param>
        /// <param name="obj"></param>
        /// <param name="rid"></param>
        private void WriteZljItem(long mid, long sid, object obj, int rid)
        {
            // rid is a copy, so increments here are not seen by the caller. For example, called
            // with 1, a title takes 2 and its two detail records take 3 and 4.
            switch ( obj )
            {
                case 暂列金额项目标题 titleNode:
                    rid++;
                    _pmDatabase.xlimited = new XLimited() { Pid = sid, Mid = mid, RecordIndex = rid };
                    _pmDatabase.xlimited.Id = _pmDatabase.xlimited.GenerateId();
                    _pmDatabase.xlimited.Name = titleNode.名称;
                    _pmDatabase.xlimited.Code = titleNode.序号;
                    _pmDatabase.xlimited.Unit = titleNode.计量单位;
                    _pmDatabase.xlimited.Warning = titleNode.金额计算式;
                    _pmDatabase.xlimited.SelfPay = Convert.ToDouble(titleNode.金额);
                    _pmDatabase.xlimited.Remark = titleNode.备注;
                    // 类别 is turned into text with the invariant culture before the lookup in
                    // ZljeVarList.
                    _pmDatabase.xlimited.Mark = _dzpbVarHelper.GetDzpbVarByPms2(_dzpbVarHelper.ZyVarConfig.ZljeVarList, titleNode.类别.ToString(CultureInfo.InvariantCulture));
                    _pmDatabase.xlimited.Save();
                    // A title's detail records are written straight after it and continue its
                    // numbering.
                    foreach ( var record in titleNode.暂列金额明细表记录 )
                    {
                        rid++;
                        _pmDatabase.xlimited = new XLimited() { Pid = sid, Mid = mid, RecordIndex = rid };
                        _pmDatabase.xlimited.Id = _pmDatabase.xlimited.GenerateId();
                        _pmDatabase.xlimited.Name = record.名称;
                        _pmDatabase.xlimited.Code = record.序号;
                        _pmDatabase.xlimited.Unit = record.计量单位;
                        _pmDatabase.xlimited.Warning = record.金额计算式;
                        _pmDatabase.xlimited.SelfPay = Convert.ToDouble(record.金额);
                        _pmDatabase.xlimited.Remark = record.备注;
                        _pmDatabase.xlimited.Mark = _dzpbVarHelper.GetDzpbVarByPms2(_dzpbVarHelper.ZyVarConfig.ZljeVarList, record.类别.ToString(CultureInfo.InvariantCulture));
                        _pmDatabase.xlimited.Save();
                    }
                    break;
                case 暂列金额明细表记录 recordNode:
                    rid++;
                    _pmDatabase.xlimited = new XLimited() { Pid = sid, Mid = mid, RecordIndex = rid };
                    _pmDatabase.xlimited.Id = _pmDatabase.xlimited.GenerateId();
                    _pmDatabase.xlimited.Name = recordNode.名称;
                    _pmDatabase.xlimited.Code = recordNode.序号;
                    _pmDatabase.xlimited.Unit = recordNode.计量单位;
                    _pmDatabase.xlimited.Warning = recordNode.金额计算式;
                    _pmDatabase.xlimited.SelfPay = Convert.ToDouble(recordNode.金额);
                    _pmDatabase.xlimited.Remark = recordNode.备注;
                    _pmDatabase.xlimited.Mark = _dzpbVarHelper.GetDzpbVarByPms2(_dzpbVarHelper.ZyVarConfig.ZljeVarList, recordNode.类别.ToString(CultureInfo.InvariantCulture));
                    _pmDatabase.xlimited.Save();
                    break;
            }
        }
        /// <summary>
        /// 写入其他项目
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="sid"></param>
        /// <param name="unit"></param>
        private void WriteOtherXm(long mid, long sid, 专业工程列表 unit)
        {

            // The same counter serves the other-item rows and is then reset to 0 for the 暂列金额
            // rows.
            var index = 0;
            if ( unit.其他项目清单表 != null )
                foreach ( var item in unit.其他项目清单表 )
                {
                    InputQtxm(mid, sid, item, ref index);
                }
            if ( unit.暂列金额明细表 != null )
            {
                index = 0;
                // The counter is raised once per top-level item before the call, so the call sees
                // a value one higher than the previous item.
                foreach ( var item in unit.暂列金额明细表.Items )
                {
                    index++;
                    WriteZljItem(mid, sid, item, index);
                }
            }
            if ( unit.暂估价表 != null )
            {
                foreach ( var item in unit.暂估价表 )
                {
                    _pmDatabase.xunitLimited = new XUnitLimited() { Pid = sid, Mid = mid, RecordIndex = index };
                    _pmDatabase.xunitLimited.Id = _pmDatabase.xunitLimited.GenerateId();
                    _pmDatabase.xunitLimited.Name = item.名称;
                    _pmDatabase.xunitLimited.Code = item.序号;
                    _pmDatabase.xunitLimited.Remark = item.备注;
                    _pmDatabase.xunitLimited.SelfPay = Convert.ToDouble(item.金额);
                    _pmDatabase.xunitLimited.Warning = item.工程内容;
                    _pmDatabase.xunitLimited.Save();
                }
            }

            //计日工表
            if ( unit.计日工表 != null )
            {
                // rid is raised here and again inside InsertOtherTitle2OOdd, so the first
                // top-level row gets RecordIndex 2.
                var rid = (long)0;
                // Cleared before the walk so that the total covers only this 专业工程's 计日工 records.
                _sumQSumTotalQrgLimite = 0;
                foreach ( var item in unit.计日工表.Items )
                {
                    rid++;
                    InsertOtherTitle2OOdd(mid, sid, item, ref rid);
                }
                //总价写入数据库
                _pmDatabase.xrgLimited = new XRgLimited() { Pid = sid, Mid = mid };
                _pmDatabase.xrgLimited.Id = _pmDatabase.xrgLimited.GenerateId();
                _pmDatabase.xrgLimited.Uid = Guid.NewGuid().ToString();
                _pmDatabase.xrgLimited.Location = 13;
                _pmDatabase.xrgLimited.Name = "总计";
                _pmDatabase.xrgLimited.SelfPay = _sumQSumTotalQrgLimite;
                _pmDatabase.xrgLimited.Mark = "Unit_Sum_Total";
                _pmDatabase.xrgLimited.Save();
            }

            //总承包服务项目
            if ( unit.总承包服务费项目表 != null )
            {
                // As with 计日工, rid is raised both here and in the callee, so the first row gets
                // RecordIndex 2.
                var rid = (long)0;
                foreach ( var item in unit.总承包服务费项目表.Items )
                {
                    rid++;
                    InsertXserverFee(mid, sid, item, ref rid);
                }
            }

        }

        /// <summary>
        /// 写入计日工
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="sid"></param>
        /// <param name="o"></param>
        /// <param name="rid"></param>
        private void InsertOtherTitle2OOdd(long mid, long sid, object o, ref long rid)
        {
            // rid is shared by reference, so titles and their records are numbered in visiting
            // order. Each row also gets a new GUID as Uid.
            rid++;
            switch ( o )
            {
                case 计日工表标题 titleNode:
                    _pmDatabase.xrgLimited = new XRgLimited() { Pid = sid, RecordIndex = rid, Mid = mid };
                    _pmDatabase.xrgLimited.Id = _pmDatabase.xrgLimited.GenerateId();
                    _pmDatabase.xrgLimited.Uid = Guid.NewGuid().ToString();
                    _pmDatabase.xrgLimited.Name = titleNode.名称;
                    _pmDatabase.xrgLimited.Code = titleNode.序号;
                    _pmDatabase.xrgLimited.SelfPay = Convert.ToDouble(titleNode.合价);
                    // Title rows take a Mark looked up by their 名称 in RgLimitedVarList. Record
                    // rows get no Mark.
                    _pmDatabase.xrgLimited.Mark = _dzpbVarHelper.GetDzpbVarByFeeName(_dzpbVarHelper.ZyVarConfig.RgLimitedVarList, titleNode.名称);
                    _pmDatabase.xrgLimited.Save();
                    if ( titleNode.Items != null )
                    {
                        foreach ( var it in titleNode.Items )
                        {
                            InsertOtherTitle2OOdd(mid, sid, it, ref rid);
                        }
                    }
                    break;
                case 计日工表记录 recordNode:
                    _pmDatabase.xrgLimited = new XRgLimited() { Pid = sid, RecordIndex = rid, Mid = mid };
                    _pmDatabase.xrgLimited.Id = _pmDatabase.xrgLimited.GenerateId();
                    _pmDatabase.xrgLimited.Uid = Guid.NewGuid().ToString();
                    _pmDatabase.xrgLimited.Name = recordNode.名称;
                    _pmDatabase.xrgLimited.Code = recordNode.序号;
                    _pmDatabase.xrgLimited.Unit = recordNode.单位;
                    _pmDatabase.xrgLimited.Amount = Convert.ToDouble(recordNode.数量);
                    _pmDatabase.xrgLimited.UpperLimit = Convert.ToDouble(recordNode.单价);
                    // Only record rows add to the running total used for the "总计" row.
                    _sumQSumTotalQrgLimite += Convert.ToDouble(recordNode.合价);
                    _pmDatabase.xrgLimited.SelfPay = Convert.ToDouble(recordNode.合价);
                    _pmDatabase.xrgLimited.Remark = recordNode.备注;
                    _pmDatabase.xrgLimited.Save();
                    break;
            }
        }
        /// <summary>
        /// 插入总承包服务费
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="sid"></param>
        /// <param name="o"></param>
        /// <param name="rid"></param>
        private void InsertXserverFee(long mid, long sid, object o, ref long rid)
        {
            // Titles and records share the rid counter and are written in visiting order. 费率 is
            // stored in Amount and 项目价值 in UpperLimit.
            rid++;
            switch ( o )
            {
                case 总承包服务费项目标题 titleNode:
                    _pmDatabase.xserverFee = new XServerFee() { Pid = sid, Mid = mid, RecordIndex = rid };
                    _pmDatabase.xserverFee.Id = _pmDatabase.xserverFee.GenerateId();
                    _pmDatabase.xserverFee.Uid = Guid.NewGuid().ToString();
                    _pmDatabase.xserverFee.Code = titleNode.序号;
                    _pmDatabase.xserverFee.Name = titleNode.名称;
                    _pmDatabase.xserverFee.Warning = titleNode.服务内容;
                    _pmDatabase.xserverFee.UpperLimit = Convert.ToDouble(titleNode.项目价值);
                    _pmDatabase.xserverFee.Amount = Convert.ToDouble(titleNode.费率);
                    _pmDatabase.xserverFee.SelfPay = Convert.ToDouble(titleNode.金额);
                    _pmDatabase.xserverFee.Remark = titleNode.备注;
                    _pmDatabase.xserverFee.Save();
                    if ( titleNode.Items != null )
                    {
                        foreach ( var it in titleNode.Items )
                        {
                            InsertXserverFee(mid, sid, it, ref rid);
                        }
                    }
                    break;
                case 总承包服务费项目表记录 recordNode:
                    _pmDatabase.xserverFee = new XServerFee() { Pid = sid, Mid = mid, RecordIndex = rid };
                    _pmDatabase.xserverFee.Id = _pmDatabase.xserverFee.GenerateId();
                    _pmDatabase.xserverFee.Uid = Guid.NewGuid().ToString();
                    _pmDatabase.xserverFee.Code = recordNode.序号;
                    _pmDatabase.xserverFee.Name = recordNode.名称;
                    _pmDatabase.xserverFee.Warning = recordNode.服务内容;
                    _pmDatabase.xserverFee.UpperLimit = Convert.ToDouble(recordNode.项目价值);
                    _pmDatabase.xserverFee.Amount = Convert.ToDouble(recordNode.费率);
                    _pmDatabase.xserverFee.SelfPay = Convert.ToDouble(recordNode.金额);
                    _pmDatabase.xserverFee.Remark = recordNode.备注;
                    // Record rows get ItemIndex 1, while title rows leave it unset.
                    _pmDatabase.xserverFee.ItemIndex = 1;
                    _pmDatabase.xserverFee.Save();
                    break;
            }
        }

        /// <summary>
        /// 写入分部分项数据
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="sid"></param>
        /// <param name="unit"></param>
        private void WriteFbfxQd(long mid, long sid, 专业工程列表 unit)
        {

            // A missing list writes nothing.
            if ( unit.分部分项工程量清单表 == null )
                return;
            // The foreach casts every top-level item to a title, so top-level entries must be
            // titles. Records are reached only through their titles.
            foreach ( 分部分项工程量清单表标题 item in unit.分部分项工程量清单表.Items )
            {
                InsertFb2XFbfx(mid, sid, item);
            }
        }
        /// <summary>
        /// 写入技术措施
        /// </summary>
        /// <param name="mid"></param>
        /// <param name="sid"></param>
        /// <param name="unit"></param>
        private void WriteTecQd(long mid, long sid, 专业工程列表 unit)
        {

            // A missing list writes nothing.
            if ( unit.技术措施项目清单表 == null )
                return;
            // As with 分部分项, every top-level item is cast to a title.
            foreach ( 技术措施项目清单表标题 item in unit.技术措施项目清单表.Items )
            {
                InsertFb2XTec(mid, sid, item);
            }
        }
        #endregion

        /// <summary>
        /// 转换保留两位数字，四舍五入
        /// </summary>
        /// <param name="dValue"></param>
        /// <param name="iNum"></param>
        /// <returns></returns>
        public double GetFormatDoubleValue(decimal dValue, int iNum = 2)
        {
            // The decimal is converted to double first and then rounded, with midpoints going away
            // from zero. For example, 7.126 gives 7.13 and -7.126 gives -7.13. Math.Round accepts
            // only 0 to 15 digits.
            var sValue = (double)dValue;
            return Math.Round(sValue, iNum, MidpointRounding.AwayFromZero);
        }

        public override void Dispose()
        {
            // The base class is disposed first, then the connection created in CreateDb. The
            // null-conditional covers a connection that was never created.
            base.Dispose();
            _conn?.Dispose();
        }

        /// <summary>
        /// Lets CreateDb call the generic TableAdapter&lt;T&gt;.Open for a type known only at run
        /// time, by closing OpenDb&lt;T&gt; over that type through reflection.
        /// </summary>
        internal class ReflectionCreateDb
        {
            public void DisplayType<T>()
            {
            }

            // 反射创建表
            public class OpenDb<T>
            {
                public static void Open()
                {
                    // Opening the adapter inside CreateDb's CoverTables transaction is what
                    // creates the table. The returned adapter is not kept.
                    var update = TableAdapter<T>.Open();
                }
            }
        }
    }
}
