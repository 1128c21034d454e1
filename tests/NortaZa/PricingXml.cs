using System.IO;
using System.Text;
using DORLELIO.InputStdIntfNortaZaBuild.PmFileReader;

namespace Tests.NortaZa
{
    /// <summary>
    /// A small pricing XML of the 浙江 standard: one unit, one specialty, one bill item, one technical measure,
    /// one material and the fee lines that add them up; brand is the material's 规格型号 (the tender's lists options).
    /// items adds bill records after the first, others adds the specialty's further tables (measures, provisional sums).
    /// </summary>
    public static class PricingXml
    {
        public static string Write(string file, string code = "010101001001", decimal amount = 10, decimal price = 80,
            decimal? total = null, decimal? sectionFee = null, decimal tecWorkFee = 500, string brand = "乙",
            string root = "浙江省建设工程计价成果文件数据标准", string items = "", string others = "")
        {
            var sum = total ?? amount * price;
            var fee = sectionFee ?? sum;
            var tax = (fee + 500) * 0.09m;
            var unitFee = fee + 500 + tax;
            File.WriteAllText(file, $@"<?xml version=""1.0"" encoding=""utf-8""?>
<{root}>
  <建设项目信息表 项目编号=""P-01"" 项目名称=""测试工程"" 预算锁号=""L-01"" />
  <建设项目投标报价信息表 投标人=""某建设公司"" 投标总价=""{unitFee}"" />
  <项目数据信息>
    <整体工程信息表>
      <单位工程信息表 单位工程代码=""D1"" 单位工程名称=""1号楼"" 单位工程金额=""{unitFee}"">
        <专业工程信息表 专业工程代码=""Z1"" 专业工程名称=""建筑工程"" 专业类型=""1"" 专业工程金额=""{unitFee}"" />
      </单位工程信息表>
    </整体工程信息表>
    <单位工程列表 单位工程代码=""D1"" 单位工程名称=""1号楼"">
      <专业工程列表 专业工程代码=""Z1"" 专业工程名称=""建筑工程"">
        <工程项目费用汇总表>
          <工程项目费用汇总表记录 序号=""1"" 费用名称=""分部分项工程费"" 金额=""{fee}"" 费用类别=""11"" />
          <工程项目费用汇总表记录 序号=""1.1"" 费用名称=""其中：人工费+机械费"" 金额=""{amount * price}"" 费用类别=""111"" />
          <工程项目费用汇总表记录 序号=""2"" 费用名称=""措施项目费"" 金额=""500"" 费用类别=""12"" />
          <工程项目费用汇总表记录 序号=""2.1"" 费用名称=""施工技术措施项目费"" 金额=""500"" 费用类别=""122"" />
          <工程项目费用汇总表记录 序号=""2.1.1"" 费用名称=""其中：人工费+机械费"" 金额=""{tecWorkFee}"" 费用类别=""1221"" />
          <工程项目费用汇总表记录 序号=""3"" 费用名称=""税金"" 费率=""9"" 金额=""{tax}"" 费用类别=""15"" />
          <工程项目费用汇总表记录 序号=""4"" 费用名称=""合计"" 金额=""{unitFee}"" 费用类别=""16"" />
        </工程项目费用汇总表>
        <分部分项工程量清单表>
          <分部分项工程量清单表标题 序号=""A.1"" 名称=""土石方工程"" 合价=""{sum}"">
            <分部分项工程量清单表记录 序号=""1"" 项目编码=""{code}"" 项目名称=""挖一般土方"" 项目特征=""三类土"" 计量单位=""m3"" 工程数量=""{amount}""
              综合单价=""{price}"" 综合合价=""{sum}"" 人工费=""{price}"" 最低限价=""50"" 最高限价=""100"" 数据类型=""2"" />{items}
          </分部分项工程量清单表标题>
        </分部分项工程量清单表>
        <技术措施项目清单表>
          <技术措施项目清单表标题 序号=""B.1"" 名称=""脚手架工程"" 金额=""500"">
            <技术措施项目清单表记录 序号=""1"" 项目编码=""011701001001"" 项目名称=""综合脚手架"" 项目特征=""檐高20m以内"" 计量单位=""m2""
              工程数量=""100"" 综合单价=""5"" 综合合价=""500"" 人工费=""5"" 最低限价=""1"" 最高限价=""10"" />
          </技术措施项目清单表标题>
        </技术措施项目清单表>{others}
        <专业人材机消耗量表><专业人材机消耗量表记录 人材机ID=""1"" 消耗量=""2"" 合价=""800"" /></专业人材机消耗量表>
      </专业工程列表>
    </单位工程列表>
    <人材机汇总表>
      <人材机汇总表记录 人材机ID=""1"" 编码=""04010001"" 名称=""水泥"" 规格型号=""{brand}"" 单位=""t"" 消耗量=""2"" 实际价=""400"" 人材机类别=""11"" 主要材料=""true"" />
    </人材机汇总表>
  </项目数据信息>
</{root}>", new UTF8Encoding(false));
            return file;
        }

        /// <summary>The import core of PmFileReader.XmlToDb (which itself shows WPF dialogs): XML → SQLite tables.</summary>
        public static PmDbByBusiness Import(string xmlFile, string dbFile)
        {
            var pmdb = new PmDbByBusiness(xmlFile, dbFile);
            Xunit.Assert.True(pmdb.MoveToDb());
            return pmdb;
        }
    }
}
