using System;
using System.Linq;
using System.Reflection;
using System.Text;
using DORLELIO.InputStdIntfNortaZaBuild.PMSBusCheckServices.Impl;
using DORLELIO.InputStdIntfNortaZaBuild.PMSSqliteBusinessCode.DbCode;
using ServiceContract.drarolia.Check;
using ServiceContract.drarolia.Check.Enties;
using ServiceContract.drarolia.Check.Enum;
using ServiceContract.drarolia.Public;
using Xunit;

namespace Tests.NortaZa
{
    /// <summary>
    /// The checks as 020's activator registers them from Config\Check\checks.xml, run the way
    /// CheckResultViewModel.AddCheckItems/StartWorking run them (the view model and CheckViewService.DoCheck
    /// need WPF windows, so the test enters at the check service and reads the run list itself).
    /// </summary>
    [Collection("NortaZa")]
    public class CheckFamiliesTests
    {
        /// <summary>
        /// Registers every check class that checks.xml names, by class name, the way BundleActivator.Start
        /// does (Start itself also makes CheckViewService, which holds a WPF window, so it cannot run here).
        /// </summary>
        internal static ICheckService Registered()
        {
            var service = new CheckServiceImpl();
            var config = Config();
            Type[] all;
            try { all = typeof(CheckServiceImpl).Assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { all = e.Types.Where(t => t != null).ToArray(); } // the WPF views do not load here
            var types = all.GroupBy(t => t.Name).ToDictionary(g => g.Key, g => g.First());
            foreach (var item in config.RuleSpecial.CheckList.Concat(config.Rule.CheckList).Where(i => types.ContainsKey(i.CheckClassName)))
                service.RegistCheck("0", item.CheckClassName + "." + (item.MarkCode == string.Empty ? "default" : item.MarkCode),
                    (ICheck)Activator.CreateInstance(types[item.CheckClassName]));
            return service;
        }

        internal static CheckConfig Config() =>
            XmlSerializerHelper.XmlDeserializeFromFile<CheckConfig>(AppHelper.AppDir + "Config\\Check\\checks.xml", Encoding.UTF8, true);

        internal static ICheck Run(ICheckService service, string className, string tbDb, string zbDb)
        {
            var config = Config();
            var item = config.RuleSpecial.CheckList.Concat(config.Rule.CheckList).First(i => i.CheckClassName == className);
            var token = item.CheckClassName + "." + (item.MarkCode == string.Empty ? "default" : item.MarkCode);
            var check = service.GetCheck("Default", token);
            check.Init(new PmDbHelper(tbDb), "Default", item.Name, token, item.Descption, item.MarkCode, item.Jsjs, item.Fee,
                item.DoubleDecimal, item.DoubleRange, 0, item.IsMust, item.Group);
            check.InitOther(new PmDbHelper(zbDb), -1f, -1f);
            check.Run();
            return check;
        }

        /// <summary>Imports a tender and a bid XML and runs one check on the bid; a Fail with IsMust 1 is what makes DoCheck refuse the bid.</summary>
        private static CheckResultEnum Check(string className, Func<string, string> tender, Func<string, string> bid)
        {
            using (var dir = new TempDir())
            {
                PricingXml.Import(tender(dir.File("zb.xml")), dir.File("zb.db")).Dispose();
                PricingXml.Import(bid(dir.File("tb.xml")), dir.File("tb.db")).Dispose();
                var check = Run(Registered(), className, dir.File("tb.db"), dir.File("zb.db"));
                Assert.Equal(CheckStatusEnum.End, check.CkItem.CheckStatus);
                Assert.Equal(check.CheckReuslt, check.CkItem.CheckResult);
                Assert.Equal(check.CheckReuslt == CheckResultEnum.Fail, check.CheckResultData["default"].Count > 0);
                Assert.Equal(1, check.CkItem.IsMust);
                return check.CheckReuslt;
            }
        }

        private static string Plain(string f) => PricingXml.Write(f);

        [Fact]
        public void Bill_format_an_empty_item_code_fails()
        {
            Assert.Equal(CheckResultEnum.Pass, Check("CheckIsCodeEmpty", Plain, Plain));
            Assert.Equal(CheckResultEnum.Fail, Check("CheckIsCodeEmpty", Plain, f => PricingXml.Write(f, code: "")));
        }

        [Fact]
        public void Unit_price_limits_a_price_above_the_highest_limit_fails()
        {
            Assert.Equal(CheckResultEnum.Pass, Check("CheckQdUpDownJg", Plain, f => PricingXml.Write(f, price: 100)));
            Assert.Equal(CheckResultEnum.Fail, Check("CheckQdUpDownJg", Plain, f => PricingXml.Write(f, price: 120)));
        }

        [Fact]
        public void Fee_arithmetic_the_section_fee_must_sum_its_items_by_mark_code()
        {
            Assert.Equal(CheckResultEnum.Pass, Check("CheckQdFeeByMarkCode", Plain, Plain));
            Assert.Equal(CheckResultEnum.Fail, Check("CheckQdFeeByMarkCode", Plain, f => PricingXml.Write(f, sectionFee: 900)));
        }

        [Fact]
        public void Tender_versus_bid_a_changed_quantity_fails()
        {
            Assert.Equal(CheckResultEnum.Pass, Check("CheckAmountDiffZbQd", Plain, f => PricingXml.Write(f, price: 90)));
            Assert.Equal(CheckResultEnum.Fail, Check("CheckAmountDiffZbQd", Plain, f => PricingXml.Write(f, amount: 12)));
        }
    }
}
