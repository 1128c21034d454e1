/*
 * Pins how QrInfo.Validate judges a token's des field. Token builds a des from a four-character
 * prefix, a fixed six-character part and the issue time as Unix seconds. Each test then reads the
 * error code, field and message that Validate returns.
 */
using System;
using NorvoBex;
using NorvoBex.TBFile;
using Xunit;

namespace Tests.NorvoBex
{
    public class QrInfoTests
    {
        /// <summary>
        /// ToString("D12") pads the seconds to twelve digits, so a ten-digit count gets two leading
        /// zeros and every token built here is 22 characters long.
        /// </summary>
        private static QrInfo Token(string prefix, DateTime issued) => new QrInfo
        {
            platformcode = "P01",
            des = prefix + "0A1B2C" + new DateTimeOffset(issued).ToUnixTimeSeconds().ToString("D12"),
            certobject = new CertObject()
        };

        [Fact]
        public void Validate_accepts_a_fresh_token()
        {
            var msg = Token("13CA", DateTime.Now.AddDays(-1)).Validate();
            Assert.Equal(0, msg.ErrCode);
            Assert.Null(msg.ErrMsg);
        }

        [Fact]
        public void Validate_refuses_an_expired_token()
        {
            // A token issued 31 days back is refused with the CustomNotRelevance code, whereas one
            // issued a day back passes.
            var msg = Token("10ZS", DateTime.Now.AddDays(-31)).Validate();
            Assert.Equal((int)RtnResult.CustomNotRelevance, msg.ErrCode);
        }

        [Fact]
        public void Validate_refuses_a_wrongly_prefixed_token()
        {
            // The time is fresh, so the refusal here comes only from the prefix, and the error
            // names the des field.
            var msg = Token("12CA", DateTime.Now).Validate();
            Assert.Equal("des", msg.ErrField);
            Assert.NotNull(msg.ErrMsg);
        }

        /// <summary>
        /// None of these inputs carries a four-character prefix followed by six characters and
        /// twelve digits, as Token writes them. All of them are refused with the same missing-des
        /// message.
        /// </summary>
        [Theory]
        [InlineData("13")]
        [InlineData("13CA1234")]
        [InlineData("13CAabcdefghijkl")]
        public void Validate_refuses_a_token_without_its_prefix_or_its_time(string des)
        {
            var msg = new QrInfo { platformcode = "P01", des = des, certobject = new CertObject() }.Validate();
            Assert.Equal("des", msg.ErrField);
            Assert.Equal("缺少des", msg.ErrMsg);
        }
    }
}
