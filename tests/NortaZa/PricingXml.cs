using System.IO;
using System.Text;
using DORLELIO.InputStdIntfNortaZaBuild.PmFileReader;

namespace Tests.NortaZa
{
    /// <summary>A small pricing XML of the 浙江 standard: one unit, one specialty, one bill item.</summary>
    public static class PricingXml
    {
        public static string Write(string file, string code = "010101001001", decimal amount = 10, decimal price = 80,
            decimal? total = null, decimal? sectionFee = null, string root = "浙江省建设工程计价成果文件数据标准")
        {
            var sum = total ?? amount * price;
            var fee = sectionFee ?? sum;
            File.WriteAllText(file, $@"<?xml version=""1.0"" encoding=""utf-8""?>
<{root}>
  <建设项目信息表 项目编号=""P-01"" 项目名称=""测试工程"" 预算锁号=""L-01"" />
  <建设项目投标报价信息表 投标人=""某建设公司"" 投标总价=""{fee}"" />
  <项目数据信息>
    <整体工程信息表>
      <单位工程信息表 单位工程代码=""D1"" 单位工程名称=""1号楼"" 单位工程金额=""{fee}"">
        <专业工程信息表 专业工程代码=""Z1"" 专业工程名称=""建筑工程"" 专业类型=""1"" 专业工程金额=""{fee}"" />
      </单位工程信息表>
    </整体工程信息表>
    <单位工程列表 单位工程代码=""D1"" 单位工程名称=""1号楼"">
      <专业工程列表 专业工程代码=""Z1"" 专业工程名称=""建筑工程"">
        <工程项目费用汇总表><工程项目费用汇总表记录 序号=""1"" 费用名称=""分部分项工程费"" 金额=""{fee}"" 费用类别=""11"" /></工程项目费用汇总表>
        <分部分项工程量清单表>
          <分部分项工程量清单表标题 序号=""A.1"" 名称=""土石方工程"" 合价=""{sum}"">
            <分部分项工程量清单表记录 序号=""1"" 项目编码=""{code}"" 项目名称=""挖一般土方"" 项目特征=""三类土"" 计量单位=""m3"" 工程数量=""{amount}""
              综合单价=""{price}"" 综合合价=""{sum}"" 人工费=""{price}"" 最低限价=""50"" 最高限价=""100"" 数据类型=""2"" />
          </分部分项工程量清单表标题>
        </分部分项工程量清单表>
      </专业工程列表>
    </单位工程列表>
    <人材机汇总表 />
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
