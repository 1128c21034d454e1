/*
 * Models the qrinfo payload and checks it. Validate tests platformcode, des, the expiry encoded in
 * des and certobject in that order, and returns one RtnMsg. A missing platformcode is recorded but
 * does not stop the checks, so a later failure overwrites its field and message.
 */
namespace NorvoBex.TBFile
{
    using System;
    using System.Collections.Generic;
    using Epsoft.Json;

    public class QrInfo
    {
        public string qrcodetype;
        public string platformcode;

        [JsonIgnore]
        public string des;

        public CertObject certobject;
        public List<CertObject> oCts;
        public MacObject macobject;
        public List<SignBean> signatureobjects;
        public List<DecryBean> decryptobjects;
        public Dictionary<string, string> ext;
        public long timestamp;

        public RtnMsg Validate()
        {
            RtnMsg msg = new RtnMsg();
            if (string.IsNullOrWhiteSpace(platformcode))
            {
                msg.ErrField = "platformcode";
                msg.ErrMsg = "缺少platformcode";
            }
            if (string.IsNullOrWhiteSpace(des))
            {
                msg.ErrField = "des";
                msg.ErrMsg = "缺少des";
                return msg;
            }
            // A des shorter than four characters fails the prefix check below; its last 12
            // characters are the issue time in seconds, and a des without them fails it too.
            string hzcode = des.Length < 4 ? des : des.Substring(0, 4);
            int i2 = des.Length - 12;
            // Because && binds tighter than ||, this fails on any of three conditions: the prefix
            // matches none of the four codes, des is shorter than 12 characters, or its tail is
            // not an integer. Each case gets the same message as a missing des.
            if (!hzcode.Equals("13CA") && !hzcode.Equals("10CA") && !hzcode.Equals("10ZS") && !hzcode.Equals("13ZS")
                || i2 < 0 || !long.TryParse(des.Substring(i2), out long issued))
            {
                msg.ErrField = "des";
                msg.ErrMsg = "缺少des";
                return msg;
            }
            // Adds 30 days of seconds (2,592,000), so an issued value of 1000000000 becomes
            // 1002592000. A 12-character tail keeps issued within a range where this sum cannot
            // overflow.
            long time = issued + 30 * 24 * 3600;
            DateTime dt1 = DateConvertUtil.GetDate(time + "");
            DateTime dt2 = DateTime.Now;
            if (dt1 < dt2)
            {
                msg.ErrCode = (int)RtnResult.CustomNotRelevance;//过期
                msg.ErrMsg = "access_token已经过期了！";
                return msg;
            }
            if (certobject == null)
            {
                msg.ErrCode = (int)RtnResult.QrJsonCERTKEYNONE;
                return msg;
            }
            return msg;
        }
    }
}
