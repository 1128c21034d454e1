/*
 * A thin wrapper over a DzyyzzClient held per instance. Each method passes its arguments through
 * unchanged and returns the client's result, so errors and return values are whatever the client
 * produces.
 */
using DzyyzzSdk;

namespace SelveMex.selvemex.dzyyzz.service
{
    /// <summary>
    /// 电子营业执照服务：生成二维码、查询扫码结果、验证签名
    /// </summary>
    public class SZDZYYZZService
    {
        private readonly DzyyzzClient client = new DzyyzzClient();

        public string creatQR(string request)
        {
            return client.CreateQR(request);
        }

        public string queryQRresult(string request)
        {
            return client.QueryQRResult(request);
        }

        public bool verifySign(string orgName, string tbOrderCode, string signature)
        {
            return client.VerifySign(orgName, tbOrderCode, signature);
        }
    }
}
