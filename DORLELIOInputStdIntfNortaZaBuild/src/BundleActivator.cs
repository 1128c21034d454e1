/*
 * Registers this bundle's services with the PMS framework and loads its checks. Start registers
 * the data reader, the check view and the check service, then fetches the check service back
 * through the context. It calls GetDicClasses before RegistClasses, because AddCheckItems resolves
 * configured class names only through DicClasses, which maps the simple type names in this
 * assembly to their full names. Each item in the checks.xml rule lists becomes one ICheck
 * instance, registered under a key built from its class name and mark code.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Impl;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckResult.Service;
using PMSFramework.Core;
using PMSFramework.Service;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using System.Reflection;
using log4net;
using DORLELIO.InputStdIntfNortaZaBuild.PmFileReader;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.Check.Enties;
using ServiceContract.drarolia.Check;
using DORLELIO.InputStdIntfNortaZaBuild.Report;
namespace DORLELIO.InputStdIntfNortaZaBuild
{
    public class BundleActivator : IBundleActivator
    {
        /// <summary>
        /// Logger
        /// </summary>
        public static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private IServiceRegistration _serviceRegistration;

        /// <summary>
        /// Static so that other classes, such as ReportHelper, can resolve registered services
        /// after Start has run; it is null before Start runs.
        /// </summary>
        public static IBundleContext BundleContext;

        /// <summary>
        /// 所有检查规则类
        /// </summary>
        public Dictionary<string, string> DicClasses = new Dictionary<string, string>();

        public void Start(IBundleContext context)
        {
            BundleContext = context;
            //注册数据
            _serviceRegistration = BundleContext.RegisterService<ServiceContract.drarolia.InputNortaZa.Build.Data.IInputStdIntfNortaZaBuild>(
                new PmFileReader.PmFileReader(), null);

            // 注册验证结果检查数据服务
            _serviceRegistration = BundleContext.RegisterService<ServiceContract.drarolia.Check.ICheckView>(
                new CheckViewService(), null);


            _serviceRegistration = context.RegisterService<ServiceContract.drarolia.Check.ICheckService>(
              new CheckServiceImpl(), null);



            var reference = context.GetServiceReference<ServiceContract.drarolia.Check.ICheckService>();
            ServiceContract.drarolia.Check.ICheckService sv = context.GetService<ServiceContract.drarolia.Check.ICheckService>(reference);
            GetDicClasses();
            RegistClasses(sv);
        }





        public void Stop(IBundleContext context)
        {
            _serviceRegistration.Unregister();
        }


        /// <summary>
        /// 获取所有检查类
        /// </summary>
        private void GetDicClasses()
        {
            var assembly = Assembly.GetExecutingAssembly();
            var types = assembly.GetTypes();
            foreach (var t in types)
            {
                // Only the first type seen with a given simple name is kept, so a config entry
                // resolves to that type even if another namespace has a type with the same name.
                if (!DicClasses.ContainsKey(t.Name))
                {
                    DicClasses.Add(t.Name, t.FullName);
                }
            }
        }
        /// <summary>
        /// 将校验规则注册到服务中
        /// </summary>
        /// <param name="sv"></param>
        private void RegistClasses(ICheckService sv)
        {
            string fileName = AppDomain.CurrentDomain.BaseDirectory + "Config\\Check\\checks.xml";
            var assembly = Assembly.GetExecutingAssembly();
            // The base file must exist and deserialize. In both files RuleSpecial items are
            // registered before Rule items, and the Kzj file is read only when it is present.
            var conf = XmlSerializerHelper.XmlDeserializeFromFile<CheckConfig>(fileName, Encoding.UTF8, true);

            AddCheckItems(sv, conf.RuleSpecial.CheckList, assembly);
            AddCheckItems(sv, conf.Rule.CheckList, assembly);
            fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config\\Check\\Kzj\\checks.xml");
            if (File.Exists(fileName))
            {
                conf = XmlSerializerHelper.XmlDeserializeFromFile<CheckConfig>(fileName, Encoding.UTF8, true);
                AddCheckItems(sv, conf.RuleSpecial.CheckList, assembly);
                AddCheckItems(sv, conf.Rule.CheckList, assembly);
            }
        }

        private void AddCheckItems(ICheckService sv, List<ConfgItem> checkList, Assembly assembly)
        {

            //遍历校验项
            foreach (var item in checkList)
            {
                string name = item.Name;
                string dictName = item.CheckClassName;
                string code = item.MarkCode;
                // Example: CheckClassName "CheckNodeLessThanZb" with MarkCode "A1" gives the key
                // "CheckNodeLessThanZb.A1"; an empty MarkCode gives "CheckNodeLessThanZb.default".
                string classname = dictName + "." + (code == string.Empty ? "default" : code);
                // Items whose class name is not a type in this assembly are skipped without
                // logging.
                if (!DicClasses.ContainsKey(dictName))
                {
                    continue;
                }
                string fullClassName = DicClasses[dictName];


                Type tCheck = assembly.GetType(fullClassName);
                if (tCheck == null) continue;
                // The type needs a public parameterless constructor and must implement ICheck; a
                // new instance is created for each config item.
                var instance = Activator.CreateInstance(tCheck);
                sv.RegistCheck("0", classname, (ICheck)instance);
            }
        }
    }
}
