/*
 * Builds the comma-separated extension text stored in ActivityExtended.Text and sets
 * ActivityExtended.ExtendedType, using small static wrappers. Each ActivityExtendedText wrapper
 * calls one Set method on the object passed in. That method changes the object in place and
 * returns the same instance, so callers can chain the result or ignore it. Each
 * WrapCustom...ExtendedText preset creates a fresh ActivityExtendedText, runs one wrapper per
 * field, then serializes it with ToString into ae.Text, replacing whatever was there. The
 * ActivityExtended wrappers also change their argument and return it.
 */
namespace SolraTra.FlowXml
{
    /// <summary>
    /// 节点扩展帮助类
    /// </summary>
    public static class ActivityExtendedHelp
    {        
        /// <summary>
        /// 设置扩展字段类型
        /// </summary>
        /// <param name="ae"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static ActivityExtended WrapCustomExtendType(ActivityExtended ae, string type)
        {
            // Overwrites any earlier type and does not check the value, so whatever string is
            // passed is stored as given. A null ae throws NullReferenceException here.
            ae.ExtendedType = type;
            return ae;
        }

        /// <summary>
        /// 设置扩展字段类型为人工类型
        /// </summary>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static ActivityExtended WrapCustomExtendManualType(ActivityExtended ae)
        {
            // Stores the literal "1", and the system variant below stores "0". Both go through
            // WrapCustomExtendType, so that method is the only one that writes ExtendedType.
            return WrapCustomExtendType(ae, "1");
        }

        /// <summary>
        /// 设置扩展字段类型为系统类型
        /// </summary>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static ActivityExtended WrapCustomExtendSystemType(ActivityExtended ae)
        {
            return WrapCustomExtendType(ae, "0");
        }

        /// <summary>
        /// 设置code
        /// </summary>
        /// <param name="ae"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public static ActivityExtendedText WrapExtendedTextCode(ActivityExtendedText ae, string code)
        {
            // SetCode assigns Code and returns ae itself, so the returned object and the argument
            // are the same instance.
            return ae.SetCode(code);
        }

        /// <summary>
        /// 设置code
        /// </summary>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static ActivityExtendedText WrapExtendedTextNoneCode(ActivityExtendedText ae)
        {
            // An empty Code serializes as nothing before the first comma, so every preset below
            // produces text that starts with ",".
            return WrapExtendedTextCode(ae,"");
        }

        #region ABC统计方法
        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="ae"></param>
        /// <param name="statDesc"></param>
        /// <returns></returns>
        public static ActivityExtendedText WrapExtendedTextStatDesc(ActivityExtendedText ae,string statDesc)
        {
            // StatDesc becomes the second comma-separated field of the serialized text. The
            // presets pass fixed literals, but any string is accepted here.
            return ae.SetStatDesc(statDesc);
        }

        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static ActivityExtendedText WrapExtendedTextEmptSumStatDesc(ActivityExtendedText ae)
        {
            // Stores an empty string, which is a different field value from the "0" stored by the
            // NoSum variant below.
            return WrapExtendedTextStatDesc(ae, "");
        }

        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static ActivityExtendedText WrapExtendedTextNoSumStatDesc(ActivityExtendedText ae)
        {
            return WrapExtendedTextStatDesc(ae, "0");
        }

        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static ActivityExtendedText WrapExtendedTextYesSumStatDesc(ActivityExtendedText ae)
        {
            // The dummy preset is the only one below that sets StatDesc to "1". The Ps, Tj, Pbbg
            // and Pbjs presets all set it empty.
            return WrapExtendedTextStatDesc(ae, "1");
        }

        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static ActivityExtendedText WrapExtendedTextSumBusStatDesc(ActivityExtendedText ae)
        {
            // The remaining StatDesc presets differ only in the literal they pass. Values are
            // stored exactly as written, so "cre" and "Cre_1" are separate values.
            return WrapExtendedTextStatDesc(ae, "bus");
        }

        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static ActivityExtendedText WrapExtendedTextSumTecStatDesc(ActivityExtendedText ae)
        {
            return WrapExtendedTextStatDesc(ae, "tec");
        }

        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static ActivityExtendedText WrapExtendedTextSumCreStatDesc(ActivityExtendedText ae)
        {
            return WrapExtendedTextStatDesc(ae, "cre");
        }

        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static ActivityExtendedText WrapExtendedTextSumCreAvgStatDesc(ActivityExtendedText ae)
        {
            return WrapExtendedTextStatDesc(ae, "creavg");
        }

        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static ActivityExtendedText WrapExtendedTextSumQtAvgStatDesc(ActivityExtendedText ae)
        {
            return WrapExtendedTextStatDesc(ae, "qtavg");
        }

        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static ActivityExtendedText WrapExtendedTextSumCre1StatDesc(ActivityExtendedText ae)
        {
            return WrapExtendedTextStatDesc(ae, "Cre_1");
        }

        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static ActivityExtendedText WrapExtendedTextSumCre2StatDesc(ActivityExtendedText ae)
        {
            return WrapExtendedTextStatDesc(ae, "Cre_2");
        }
        #endregion
        #region 投标后环节

        /// <summary>
        /// 设置投票方式
        /// </summary>
        /// <param name="ae"></param>
        /// <param name="voteFrom"></param>
        /// <returns></returns>
        public static ActivityExtendedText WraExtendedTextVoteFrom(ActivityExtendedText ae,string voteFrom)
        {
            // VoteFrom becomes the third field of the serialized text.
            return ae.SetVoteFrom(voteFrom);
        }

        /// <summary>
        /// 设置投票方式
        /// </summary>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static ActivityExtendedText WraExtendedTextNoVoteFrom(ActivityExtendedText ae)
        {
            return WraExtendedTextVoteFrom(ae, "");
        }

        /// <summary>
        /// 设置投票方式
        /// </summary>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static ActivityExtendedText WraExtendedTextVoteFromFactor(ActivityExtendedText ae)
        {
            // Stores "Factor". WrapCustomPsExtendedText is the only preset that uses it, and the
            // Tj, Pbbg and Pbjs presets use "Content" instead.
            return WraExtendedTextVoteFrom(ae, "Factor");
        }

        /// <summary>
        /// 设置投票方式
        /// </summary>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static ActivityExtendedText WraExtendedTextVoteFromConent(ActivityExtendedText ae)
        {
            return WraExtendedTextVoteFrom(ae, "Content");
        }
        #endregion
        #region 训练评价
        /// <summary>
        /// 汇总类型
        /// </summary>
        /// <param name="ae"></param>
        /// <param name="sumMtd"></param>
        /// <returns></returns>
        public static ActivityExtendedText WraExtendedTextSumMtd(ActivityExtendedText ae,string sumMtd)
        {
            // SumMtd becomes the fourth field. Its presets pass literals starting with mtd_, or an
            // empty string for the no-summary case.
            return ae.SetSumMtd(sumMtd);
        }

        /// <summary>
        /// 无汇总
        /// </summary>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static ActivityExtendedText WraExtendedTextNoSumMtd(ActivityExtendedText ae)
        {
            return WraExtendedTextSumMtd(ae,"");
        }


        /// <summary>
        /// 有比较
        /// </summary>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static ActivityExtendedText WraExtendedTextPassSumMtd(ActivityExtendedText ae)
        {
            // Among the presets, "mtd_sel_pass" is used only by WrapCustomPsExtendedText, and
            // "mtd_sel_passex" only by WrapCustomPbbgExtendedText.
            return WraExtendedTextSumMtd(ae, "mtd_sel_pass");
        }

        /// <summary>
        /// 比较1次
        /// </summary>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static ActivityExtendedText WraExtendedTextPassExSumMtd(ActivityExtendedText ae)
        {
            return WraExtendedTextSumMtd(ae, "mtd_sel_passex");
        }

        /// <summary>
        /// 分数统计
        /// </summary>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static ActivityExtendedText WraExtendedTextScoreSumMtd(ActivityExtendedText ae)
        {
            return WraExtendedTextSumMtd(ae, "mtd_text_score");
        }

        /// <summary>
        /// 排名
        /// </summary>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static ActivityExtendedText WraExtendedTextRankSumMtd(ActivityExtendedText ae)
        {
            return WraExtendedTextSumMtd(ae, "mtd_sel_ranking");
        }

        /// <summary>
        /// Sets SumMtd to "mtd_sel_rw" through the same path as the other SumMtd presets.
        /// </summary>
        public static ActivityExtendedText WraExtendedTextRwSumMtd(ActivityExtendedText ae)
        {
            return WraExtendedTextSumMtd(ae, "mtd_sel_rw");
        }


        /// <summary>
        /// 表决类型
        /// </summary>
        /// <param name="ae"></param>
        /// <param name="voteMtd"></param>
        /// <returns></returns>
        public static ActivityExtendedText WraExtendedTextVoteMtd(ActivityExtendedText ae, string voteMtd)
        {
            // VoteMtd becomes the fifth field. The no-vote preset stores the literal "None" rather
            // than an empty string, unlike the empty "No" values used for VoteFrom and SumMtd.
            return ae.SetVoteMtd(voteMtd);
        }

        public static ActivityExtendedText WraExtendedTextNoVoteMtd(ActivityExtendedText ae)
        {
            return WraExtendedTextVoteMtd(ae, "None");
        }

        /// <summary>
        /// "Execute" is used by the Ps preset, and "Default" by the Tj and Pbbg presets.
        /// </summary>
        public static ActivityExtendedText WraExtendedTextExecuteVoteMtd(ActivityExtendedText ae)
        {
            return WraExtendedTextVoteMtd(ae, "Execute");
        }

        public static ActivityExtendedText WraExtendedTextDefaultVoteMtd(ActivityExtendedText ae)
        {
            return WraExtendedTextVoteMtd(ae, "Default");
        }

        /// <summary>
        /// 此处我将一键评审转换一下
        /// </summary>
        /// <param name="ae"></param>
        /// <param name="oneKeyPs"></param>
        /// <returns></returns>
        public static ActivityExtendedText WraExtendedTextOneKeyPs(ActivityExtendedText ae,string oneKeyPs)
        {
            // OneKeyPs becomes the sixth field. The Yes variant stores "0" and the No variant
            // stores "1", so code that reads the text must go by these literals rather than by the
            // method names.
            return ae.SetOneKeyPs(oneKeyPs);
        }

        /// <summary>
        /// 此处我将一键评审转换一下
        /// </summary>
        /// <param name="ae"></param>
        /// <param name="oneKeyPs"></param>
        /// <returns></returns>
        public static ActivityExtendedText WraExtendedTextEmtOneKeyPs(ActivityExtendedText ae, string oneKeyPs)
        {
            return WraExtendedTextOneKeyPs(ae,"");
        }

        /// <summary>
        /// 此处我将一键评审转换一下
        /// </summary>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static ActivityExtendedText WraExtendedTextYesOneKeyPs(ActivityExtendedText ae)
        {
            return WraExtendedTextOneKeyPs(ae, "0");
        }

        /// <summary>
        /// 此处我将一键评审转换一下
        /// </summary>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static ActivityExtendedText WraExtendedTextNoOneKeyPs(ActivityExtendedText ae)
        {
            return WraExtendedTextOneKeyPs(ae, "1");
        }

        /// <summary>
        /// PsTenderBind becomes the seventh field and uses the same mapping as OneKeyPs: the Yes
        /// variant stores "0", the No variant "1", and the None variant an empty string.
        /// </summary>
        public static ActivityExtendedText WraExtendedTextPsTenderBind(ActivityExtendedText ae,string psTenderBind)
        {
            return ae.SetPsTenderBind(psTenderBind);
        }

        public static ActivityExtendedText WraExtendedTextNonePsTenderBind(ActivityExtendedText ae)
        {
            return WraExtendedTextPsTenderBind(ae,"");
        }

        public static ActivityExtendedText WraExtendedTextYesPsTenderBind(ActivityExtendedText ae )
        {
            return WraExtendedTextPsTenderBind(ae, "0");
        }

        public static ActivityExtendedText WraExtendedTextNoPsTenderBind(ActivityExtendedText ae)
        {
            return WraExtendedTextPsTenderBind(ae, "1");
        }

        /// <summary>
        /// ViewFiles becomes the eighth and last field of the serialized text.
        /// </summary>
        public static ActivityExtendedText WraExtendedTextViewFiles(ActivityExtendedText ae,string viewFiles)
        {
            return ae.SetViewFiles(viewFiles);
        }

        public static ActivityExtendedText WraExtendedTextNoViewFiles(ActivityExtendedText ae)
        {
            // Stores "0", which is also the initial value of the property.
            return WraExtendedTextViewFiles(ae, "0");
        }

        public static ActivityExtendedText WraExtendedTextAllViewFiles(ActivityExtendedText ae)
        {
            // 31.ToString() yields the string "31", which is stored as is.
            return WraExtendedTextViewFiles(ae, 31.ToString());
        }

        /// <summary>
        /// 置空扩展字段
        /// </summary>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static ActivityExtended WrapEmptyExtendText(ActivityExtended ae)
        {
            // Clears only Text, and ExtendedType keeps its current value.
            ae.Text = string.Empty;
            return ae;
        }

        /// <summary>
        /// 将当前对象置为默认
        /// </summary>
        /// <param name="ae"></param>
        /// <returns></returns>
        public static ActivityExtended WrapCustomDummyExtendedText(ActivityExtended ae)
        {
            // A new instance is used, so nothing is read from the existing ae.Text. All eight
            // fields are set below, so the result does not depend on the property initializers.
            ActivityExtendedText aet = new ActivityExtendedText();
            //空默认
            WrapExtendedTextNoneCode(aet);
            //默认存在评价
            WrapExtendedTextYesSumStatDesc(aet);
            //无投票
            WraExtendedTextNoVoteFrom(aet);
            //无汇总
            WraExtendedTextNoSumMtd(aet);
            //无表决
            WraExtendedTextNoVoteMtd(aet);
            //无一键评审
            WraExtendedTextNoOneKeyPs(aet);
            //无投标后绑定
            WraExtendedTextNoPsTenderBind(aet);
            //无查看附件
            WraExtendedTextNoViewFiles(aet);
            // ToString joins the eight fields in order, so this preset writes ",1,,,None,1,1,0":
            // empty Code, StatDesc "1", empty VoteFrom and SumMtd, VoteMtd "None", OneKeyPs "1",
            // PsTenderBind "1", ViewFiles "0".
            ae.Text = aet.ToString();
            return ae;      
        }

        /// <summary>
        /// Uses the same build-then-serialize sequence as the dummy preset. Only the literals
        /// chosen differ, and ae.Text is replaced completely.
        /// </summary>
        public static ActivityExtended WrapCustomPsExtendedText(ActivityExtended ae)
        {
            ActivityExtendedText aet = new ActivityExtendedText();
            //空默认
            WrapExtendedTextNoneCode(aet);
            //默认存在分数统计列
            WrapExtendedTextEmptSumStatDesc(aet);
            //评分方式因子
            WraExtendedTextVoteFromFactor(aet);
            //有汇总
            WraExtendedTextPassSumMtd(aet);
            // The remaining fields become VoteMtd "Execute", OneKeyPs "0", PsTenderBind "0" and
            // ViewFiles "31".
            WraExtendedTextExecuteVoteMtd(aet);
            WraExtendedTextYesOneKeyPs(aet);
            WraExtendedTextYesPsTenderBind(aet);
            WraExtendedTextAllViewFiles(aet);
            // The serialized result is ",,Factor,mtd_sel_pass,Execute,0,0,31".
            ae.Text = aet.ToString();
            return ae;
        }

        public static ActivityExtended WrapCustomTjExtendedText(ActivityExtended ae)
        {
            ActivityExtendedText aet = new ActivityExtendedText();
            //空默认
            WrapExtendedTextNoneCode(aet);
            //默认存在分数统计列
            WrapExtendedTextEmptSumStatDesc(aet);
            //评分方式内容
            WraExtendedTextVoteFromConent(aet);
            //有汇总
            WraExtendedTextRankSumMtd(aet);
            // Compared with the Ps preset, this one uses VoteFrom "Content", SumMtd
            // "mtd_sel_ranking", VoteMtd "Default" and OneKeyPs "1". PsTenderBind stays "0" and
            // ViewFiles stays "31".
            WraExtendedTextDefaultVoteMtd(aet);
            WraExtendedTextNoOneKeyPs(aet);
            WraExtendedTextYesPsTenderBind(aet);
            WraExtendedTextAllViewFiles(aet);
            // The serialized result is ",,Content,mtd_sel_ranking,Default,1,0,31".
            ae.Text = aet.ToString();
            return ae;
        }

        public static ActivityExtended WrapCustomPbbgExtendedText(ActivityExtended ae)
        {
            ActivityExtendedText aet = new ActivityExtendedText();
            //空默认
            WrapExtendedTextNoneCode(aet);
            //默认存在分数统计列
            WrapExtendedTextEmptSumStatDesc(aet);
            //评分方式内容
            WraExtendedTextVoteFromConent(aet);
            //有汇总
            WraExtendedTextPassExSumMtd(aet);
            // Compared with the Tj preset, SumMtd is "mtd_sel_passex", PsTenderBind becomes "1"
            // and ViewFiles becomes "0".
            WraExtendedTextDefaultVoteMtd(aet);
            WraExtendedTextNoOneKeyPs(aet);
            WraExtendedTextNoPsTenderBind(aet);
            WraExtendedTextNoViewFiles(aet);
            // The serialized result is ",,Content,mtd_sel_passex,Default,1,1,0".
            ae.Text = aet.ToString();
            return ae;
        }

        public static ActivityExtended WrapCustomPbjsExtendedText(ActivityExtended ae)
        {
            ActivityExtendedText aet = new ActivityExtendedText();
            //空默认
            WrapExtendedTextNoneCode(aet);
            //默认存在分数统计列
            WrapExtendedTextEmptSumStatDesc(aet);
            //评分方式内容
            WraExtendedTextVoteFromConent(aet);
            //无汇总
            WraExtendedTextNoSumMtd(aet);
            // VoteMtd is "None". Combined with the empty SumMtd above, this preset writes
            // ",,Content,,None,1,1,0".
            WraExtendedTextNoVoteMtd(aet);
            WraExtendedTextNoOneKeyPs(aet);
            WraExtendedTextNoPsTenderBind(aet);
            WraExtendedTextNoViewFiles(aet);
            // None of the preset literals contains a comma, so ParseExtendedText reads this text
            // back into the same eight values.
            ae.Text = aet.ToString();
            return ae;
        }
        #endregion 
        
    }
}
