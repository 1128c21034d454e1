/*
 * Pins the eight comma-separated fields of an activity's extended text. ParseExtendedText splits
 * them, ToString joins them back, chained setters change single fields, and the Wrap presets on
 * ActivityExtendedHelp fill in fixed texts.
 */
using System;
using SolraTra.FlowXml;
using Xunit;

namespace Tests.SolraTra
{
    public class ActivityExtendedTextTests
    {
        [Fact]
        public void Extended_text_parses_and_prints_back()
        {
            // Code is the first field, SumMtd the fourth and ViewFiles the eighth, and an
            // unchanged text prints back exactly.
            var text = ActivityExtendedTextHelp.ParseExtendedText("0302,1,Factor,mtd_text_score,Execute,0,1,5");
            Assert.Equal("0302", text.Code);
            Assert.Equal("mtd_text_score", text.SumMtd);
            Assert.Equal("5", text.ViewFiles);
            Assert.Equal("0302,1,Factor,mtd_text_score,Execute,0,1,5", text.ToString());

            // Each setter returns the text, so calls chain, and blank values print as empty fields
            // between the commas.
            Assert.Equal("x,,,,None,1,1,0", text.SetCode("x").SetStatDesc("").SetVoteFrom("").SetSumMtd("")
                .SetVoteMtd("None").SetOneKeyPs("1").SetPsTenderBind("1").SetViewFiles("0").ToString());
        }

        [Fact]
        public void Short_texts_get_the_old_defaults_and_null_throws()
        {
            // When only five fields are given, the last three take 1, 1 and 0.
            var text = ActivityExtendedTextHelp.ParseExtendedText("a,1,,,None");
            Assert.Equal(new[] { "1", "1", "0" }, new[] { text.OneKeyPs, text.PsTenderBind, text.ViewFiles });
            Assert.Equal("a,1,,,None,1,1,0", text.ToString());
            // An empty string parses to five empty fields plus those three defaults.
            Assert.Equal(",,,,,1,1,0", ActivityExtendedTextHelp.ParseExtendedText("").ToString());
            Assert.Throws<NullReferenceException>(() => ActivityExtendedTextHelp.ParseExtendedText(null));
        }

        [Fact]
        public void Presets_write_their_texts()
        {
            // Every preset leaves the code field empty.
            Assert.Equal(",1,,,None,1,1,0", ActivityExtendedHelp.WrapCustomDummyExtendedText(new ActivityExtended()).Text);
            Assert.Equal(",,Factor,mtd_sel_pass,Execute,0,0,31", ActivityExtendedHelp.WrapCustomPsExtendedText(new ActivityExtended()).Text);
            Assert.Equal(",,Content,mtd_sel_passex,Default,1,1,0", ActivityExtendedHelp.WrapCustomPbbgExtendedText(new ActivityExtended()).Text);
        }
    }
}
