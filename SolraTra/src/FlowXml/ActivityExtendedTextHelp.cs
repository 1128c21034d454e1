/*
 * Converts between the comma-separated extension text and an ActivityExtendedText that holds eight
 * string fields. ParseExtendedText splits the text by position and fills any missing trailing
 * fields with defaults. ToString joins the fields in the same order. The Set methods change the
 * instance and return it for chaining.
 */
using System;

namespace SolraTra.FlowXml
{
    /// <summary>
    /// 节点扩展帮助类
    /// </summary>
    public static class ActivityExtendedTextHelp
    {        

        /// <summary>
        /// 解析扩展字段
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static ActivityExtendedText ParseExtendedText(string text)
        {
            // Split never returns an empty array, so index 0 always exists, and an empty text
            // yields one empty Code. A null text throws NullReferenceException. Entries after the
            // eighth are ignored.
            string[] arrText = text.Split(',');
            string code = arrText.Length > 0 ? arrText[0] : "";
            string statDesc = arrText.Length > 1 ? arrText[1] : "";
            string voteFrom = arrText.Length > 2 ? arrText[2] : "";
            string sumMtd = arrText.Length > 3 ? arrText[3] : "";
            string voteMtd = arrText.Length > 4 ? arrText[4] : "";
            // Missing OneKeyPs and PsTenderBind default to "1" here, while a new
            // ActivityExtendedText starts with "0". For example, "A,1" parses to Code "A" and
            // StatDesc "1", with empty VoteFrom, SumMtd and VoteMtd, OneKeyPs "1", PsTenderBind
            // "1" and ViewFiles "0".
            string oneKeyPs = arrText.Length > 5 ? arrText[5] : "1";//是否一键评审
            string psTenderBind = arrText.Length > 6 ? arrText[6] : "1";//是否文件绑定 投标后有文件
            string viewFiles = arrText.Length > 7 ? arrText[7] : "0";

            return new ActivityExtendedText() { 
               Code = code,   
               StatDesc = statDesc,   
               VoteFrom = voteFrom,  
               SumMtd = sumMtd,  
               VoteMtd = voteMtd, 
               OneKeyPs = oneKeyPs, 
               PsTenderBind = psTenderBind, 
               ViewFiles = viewFiles 
            };
        }

    }

    /// <summary>
    /// 节点扩展字段的具体含义
    /// </summary>
    public class ActivityExtendedText
    {
        //默认为空
        public string Code { get; set; } = "";
        //默认不存在汇总列
        public string StatDesc { get; set; } = "";
        //评分方式(投票表达式、因子)
        public string VoteFrom { get; set; } = "";
        //汇总方式
        public string SumMtd { get; set; } = "";
        //表决方法
        public string VoteMtd { get; set; } = "";
        //一键评审
        public string OneKeyPs { get; set; } = "0";
        //分正式投标/脱密标，一键评审之外用于匹配数据
        public string PsTenderBind { get; set; } = "0";
        //分正式投标/脱密标，一键评审之外用于匹配查看附件
        public string ViewFiles { get; set; } = "0";

        public ActivityExtendedText SetCode(string code)
        {
            Code = code;
            return this;
        }

        public ActivityExtendedText SetStatDesc(string statDesc)
        {
            StatDesc = statDesc;
            return this;
        }

        public ActivityExtendedText SetVoteFrom(string voteFrom)
        {
            VoteFrom = voteFrom;
            return this;
        }

        public ActivityExtendedText SetSumMtd(string sumMtd)
        {
            SumMtd = sumMtd;
            return this;
        }

        public ActivityExtendedText SetVoteMtd(string voteMtd)
        {
            VoteMtd = voteMtd;
            return this;
        }

        public ActivityExtendedText SetOneKeyPs(string oneKeyPs)
        {
            OneKeyPs = oneKeyPs;
            return this;
        }

        public ActivityExtendedText SetPsTenderBind(string psTenderBind)
        {
            PsTenderBind = psTenderBind;
            return this;
        }

        public ActivityExtendedText SetViewFiles(string viewFiles)
        {
            ViewFiles = viewFiles;
            return this;
        }

        public override string ToString()
        {
            // The field order must match the indexes in ParseExtendedText. Values are not escaped,
            // so a value containing a comma would shift every later field when the text is parsed
            // again. Null fields concatenate as empty strings.
            return Code + "," + StatDesc + ","
                       + VoteFrom + "," + SumMtd + ","
                       + VoteMtd + "," + OneKeyPs + ","
                       + PsTenderBind + "," + ViewFiles;
        }
    }
}
