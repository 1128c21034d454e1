using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using DORLELIO.InputStdIntfNortaZaBuild;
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
    /// need WPF windows, so the test enters at the check service and reads the run list itself). They run in
    /// an AppDomain whose base ends in a separator, as a program's does: RegistClasses reads
    /// BaseDirectory + "Config\Check\checks.xml", and the base of xunit's domain has none.
    /// </summary>
    public class CheckRunner : MarshalByRefObject
    {
        private static CheckRunner _instance;

        internal static CheckRunner Instance => _instance ?? (_instance = (CheckRunner)AppDomain.CreateDomain("checks", null,
            new AppDomainSetup { ApplicationBase = AppHelper.AppDir }).CreateInstanceAndUnwrap(typeof(CheckRunner).Assembly.FullName, typeof(CheckRunner).FullName));

        private readonly ICheckService _service = Registered();

        public override object InitializeLifetimeService() => null;

        /// <summary>
        /// The checks as BundleActivator.Start registers them: GetDicClasses, then RegistClasses over checks.xml.
        /// Start also makes CheckViewService, which holds a WPF window, and GetDicClasses's scan of the assembly
        /// stops at the WPF views under Mono; there the classes that load are the map RegistClasses reads.
        /// </summary>
        private static ICheckService Registered()
        {
            var activator = new BundleActivator();
            try { Call(activator, "GetDicClasses"); }
            catch (TargetInvocationException e) when (e.InnerException is ReflectionTypeLoadException load)
            {
                foreach (var t in load.Types.Where(t => t != null && !activator.DicClasses.ContainsKey(t.Name)))
                    activator.DicClasses.Add(t.Name, t.FullName);
            }
            var service = new CheckServiceImpl();
            Call(activator, "RegistClasses", service);
            return service;
        }

        private static void Call(BundleActivator activator, string method, params object[] args) =>
            typeof(BundleActivator).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(activator, args);

        internal static CheckConfig Config() =>
            XmlSerializerHelper.XmlDeserializeFromFile<CheckConfig>(AppHelper.AppDir + "Config\\Check\\checks.xml", Encoding.UTF8, true);

        /// <summary>One active check of the run list on a bid and its tender database; a Fail (IsMust 1) is what makes DoCheck refuse the bid.</summary>
        public CheckResultEnum Run(string className, string tbDb, string zbDb)
        {
            var config = Config();
            var item = config.RuleSpecial.CheckList.Concat(config.Rule.CheckList).First(i => i.CheckClassName == className && i.Active == 1);
            var token = item.CheckClassName + "." + (item.MarkCode == string.Empty ? "default" : item.MarkCode);
            var check = _service.GetCheck("Default", token);
            check.Init(new PmDbHelper(tbDb), "Default", item.Name, token, item.Descption, item.MarkCode, item.Jsjs, item.Fee,
                item.DoubleDecimal, item.DoubleRange, 0, item.IsMust, item.Group);
            check.InitOther(new PmDbHelper(zbDb), -1f, -1f);
            check.Run();
            Status = check.CkItem.CheckStatus;
            return check.CheckReuslt;
        }

        /// <summary>The status the last Run left on the check's list item: End, or Error when it threw.</summary>
        public CheckStatusEnum Status { get; private set; }
    }

    [Collection("NortaZa")]
    public class CheckFamiliesTests
    {
        /// <summary>Imports a tender and a bid XML and runs one check on the bid.</summary>
        private static CheckResultEnum Check(string className, Func<string, string> tender, Func<string, string> bid)
        {
            using (var dir = new TempDir())
            {
                PricingXml.Import(tender(dir.File("zb.xml")), dir.File("zb.db")).Dispose();
                PricingXml.Import(bid(dir.File("tb.xml")), dir.File("tb.db")).Dispose();
                var result = CheckRunner.Instance.Run(className, dir.File("tb.db"), dir.File("zb.db"));
                Assert.Equal(CheckStatusEnum.End, CheckRunner.Instance.Status);
                return result;
            }
        }

        /// <summary>The plain file with each match of pattern replaced.</summary>
        private static Func<string, string> PlainWith(string pattern, string replacement = "") =>
            f => { File.WriteAllText(f, Regex.Replace(File.ReadAllText(Plain(f)), pattern, replacement)); return f; };

        private static string Plain(string f) => PricingXml.Write(f);

        private static string Options(string f) => PricingXml.Write(f, brand: "甲|乙|丙");

        /// <summary>A second bill record of the unit.</summary>
        private static string Item(string values) =>
            $@"<分部分项工程量清单表记录 序号=""2"" 项目编码=""010101002001"" 项目名称=""挖沟槽土方"" 计量单位=""m3"" 工程数量=""1"" {values} />";

        /// <summary>Two provisional sums and two provisional prices; the second of each is given.</summary>
        private static Func<string, string> Provisional(decimal second) => f => PricingXml.Write(f, others:
            $@"<暂列金额明细表><暂列金额明细表记录 序号=""1"" 名称=""暂列金额"" 金额=""100"" 类别=""1"" /><暂列金额明细表记录 序号=""2"" 名称=""其他暂列金额"" 金额=""{second}"" 类别=""4"" /></暂列金额明细表>
            <暂估价表><暂估价表记录 序号=""1"" 名称=""幕墙工程"" 金额=""100"" 类别=""3"" /><暂估价表记录 序号=""2"" 名称=""消防工程"" 金额=""{second}"" 类别=""3"" /></暂估价表>");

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
        public void Unit_price_limits_a_quote_below_an_equal_provisional_and_control_price_fails()
        {
            Func<decimal, Func<string, string>> quote = p => f => PricingXml.Write(f, items: Item($@"综合单价=""{p}"" 暂估合价=""80"" 控制价金额=""80"""));
            Assert.Equal(CheckResultEnum.Pass, Check("CheckUnitPriceLLimit", Plain, quote(90)));
            Assert.Equal(CheckResultEnum.Fail, Check("CheckUnitPriceLLimit", Plain, quote(70)));
        }

        [Fact]
        public void Negative_fees_a_negative_risk_fee_on_any_bill_item_of_a_unit_fails()
        {
            Assert.Equal(CheckResultEnum.Pass, Check("CheckZhfBelowZero", Plain, f => PricingXml.Write(f, items: Item(@"风险费用=""1"""))));
            Assert.Equal(CheckResultEnum.Fail, Check("CheckZhfBelowZero", Plain, f => PricingXml.Write(f, items: Item(@"风险费用=""-1"""))));
        }

        [Fact]
        public void Org_measures_one_of_a_type_without_a_mark_aborts_no_check()
        {
            Func<string, string> org = f => PricingXml.Write(f, others:
                @"<组织措施项目清单表><组织措施项目清单表记录 序号=""1"" 编码=""041109001001"" 名称=""其他组织措施费"" 数据类型=""9"" /></组织措施项目清单表>");
            Assert.Equal(CheckResultEnum.Pass, Check("CheckBkjzfBelowZero", org, Plain));
            Assert.Equal(CheckResultEnum.Pass, Check("CheckOrgFeeByMarkCode", Plain, org));
        }

        [Fact]
        public void Fee_arithmetic_a_fee_line_that_is_not_the_sum_of_its_items_fails()
        {
            Assert.Equal(CheckResultEnum.Pass, Check("CheckQdFeeByMarkCode", Plain, Plain));
            Assert.Equal(CheckResultEnum.Fail, Check("CheckQdFeeByMarkCode", Plain, f => PricingXml.Write(f, sectionFee: 900)));
            Assert.Equal(CheckResultEnum.Pass, Check("CheckTecWorkFee", Plain, Plain));
            Assert.Equal(CheckResultEnum.Fail, Check("CheckTecWorkFee", Plain, f => PricingXml.Write(f, tecWorkFee: 400)));
        }

        [Fact]
        public void Tender_versus_bid_a_changed_quantity_or_a_brand_outside_the_tender_options_fails()
        {
            Assert.Equal(CheckResultEnum.Pass, Check("CheckAmountDiffZbQd", Plain, f => PricingXml.Write(f, price: 90)));
            Assert.Equal(CheckResultEnum.Fail, Check("CheckAmountDiffZbQd", Plain, f => PricingXml.Write(f, amount: 12)));
            Assert.Equal(CheckResultEnum.Pass, Check("CheckGuiGeXingHaoSanXuanYi", Options, Plain));
            Assert.Equal(CheckResultEnum.Fail, Check("CheckGuiGeXingHaoSanXuanYi", Options, f => PricingXml.Write(f, brand: "丁")));
        }

        [Fact]
        public void Tender_versus_bid_a_changed_second_provisional_sum_or_price_fails()
        {
            foreach (var check in new[] { "CheckZyZljZbAndTb", "CheckZyGcZgjZbAndTb" })
            {
                Assert.True(CheckResultEnum.Pass == Check(check, Provisional(200), Provisional(200)), check);
                Assert.True(CheckResultEnum.Fail == Check(check, Provisional(200), Provisional(250)), check);
            }
        }

        [Fact]
        public void Rows_without_a_remark_unit_name_spec_or_bid_price_are_checked_and_do_not_abort_the_check()
        {
            var tendered = PlainWith(@" 主要材料=""true""", @" 主要材料=""true"" 招标材料=""1""");
            Assert.Equal(CheckResultEnum.Pass, Check("CheckClSbresponse", tendered, tendered));
            var noUnits = PlainWith(@" 计量单位=""[^""]*""");
            Assert.Equal(CheckResultEnum.Pass, Check("CheckUnitDiffZbQd", noUnits, noUnits));
            var noNames = PlainWith(@" 项目名称=""[^""]*""");
            Assert.Equal(CheckResultEnum.Pass, Check("CheckXmccDiffZbQd", noNames, noNames));
            Assert.Equal(CheckResultEnum.Pass, Check("CheckGuiGeXingHaoSanXuanYi", PlainWith(@" 规格型号=""[^""]*"""), Plain));
            Assert.Equal(CheckResultEnum.Pass, Check("CheckTbSum", Plain, Plain));
            Assert.Equal(CheckResultEnum.Fail, Check("CheckTbSum", Plain, PlainWith("<建设项目投标报价信息表[^>]*>")));
        }

        [Fact]
        public void A_check_that_throws_after_a_passed_run_fails()
        {
            using (var dir = new TempDir())
            {
                PricingXml.Import(Plain(dir.File("tb.xml")), dir.File("tb.db")).Dispose();
                Assert.Equal(CheckResultEnum.Pass, CheckRunner.Instance.Run("CheckTbSum", dir.File("tb.db"), dir.File("tb.db")));
                File.WriteAllText(dir.File("damaged.db"), "no database");
                Assert.Equal(CheckResultEnum.Fail, CheckRunner.Instance.Run("CheckTbSum", dir.File("damaged.db"), dir.File("tb.db")));
                Assert.Equal(CheckStatusEnum.Error, CheckRunner.Instance.Status);
            }
        }
    }
}
