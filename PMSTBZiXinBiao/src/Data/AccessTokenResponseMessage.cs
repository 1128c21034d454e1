/*
 * Maps the JSON reply of the access-token request: code, msg, and a data object holding
 * accessToken and expiresIn, with expiresIn kept as a string.
 */
using Newtonsoft.Json;

namespace PMSTBZiXinBiao.Data
{
    public class AccessTokenResponseMessage//token返回类结构
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("data")]
        public Data DataNode { get; set; }

        [JsonProperty("msg")]
        public string Msg { get; set; }//返回信息
    }

    public class Data
    {
        [JsonProperty("accessToken")]
        public string AccessToken { get; set; }//获得Token码

        [JsonProperty("expiresIn")]
        public string ExpiresIn { get; set; }
    }
}
