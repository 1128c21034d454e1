/*
 * Exposes QR-code creation, QR-result lookup and signature checks as actions, and wraps each
 * service result in a success response. init must run first, because it sets the service field
 * that every action method uses. The createQR and queryQRresult actions pass the raw request text
 * to the service unchanged, while verifySign first parses it as a JSON map of strings.
 */
using SelveMex.selvemex.bean;
using SelveMex.selvemex.dzyyzz.service;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SelveMex.selvemex.actions.impl
{
    public class SZDZYYZZActions : BaseActions
    {
        private SZDZYYZZService dzyyzzservice;

        public override void init(Dictionary<string, object> actionContext)
        {
            // A context entry under this key must be an SZDZYYZZService, or the cast throws
            // InvalidCastException; otherwise a new service is created.
            if (actionContext.ContainsKey(StringTable.Get(235446)))
            {
                this.dzyyzzservice = (SZDZYYZZService)actionContext[StringTable.Get(235446)];
            }
            else
            {
                this.dzyyzzservice = new SZDZYYZZService();
            }
        }

        /// <summary>
        /// 生成二维码
        /// </summary>
        /// <param name="basereq"></param>
        /// <returns></returns>
        public BaseResp createQR(BaseReq basereq)
        {
            return success(this.dzyyzzservice.creatQR(basereq.request.ToString()));
        }

        /// <summary>
        /// 查询二维码识别结果
        /// </summary>
        /// <param name="basereq"></param>
        /// <returns></returns>
        public BaseResp queryQRresult(BaseReq basereq)
        {
            return success(this.dzyyzzservice.queryQRresult(basereq.request.ToString()));
        }

        public BaseResp verifySign(BaseReq basereq)
        {
            Dictionary<string, string> dictionary = JsonConvert.DeserializeObject<Dictionary<string, string>>(basereq.request.ToString());
            // Each lookup uses the dictionary indexer, so a request missing any of the three
            // fields throws KeyNotFoundException before the service is called.
            string orgName = dictionary[StringTable.Get(218792)];
            string tbOrderCode = dictionary[StringTable.Get(235102)];
            string signature = dictionary[StringTable.Get(233764)];
            return success(this.dzyyzzservice.verifySign(orgName, tbOrderCode, signature));
        }
    }
}
