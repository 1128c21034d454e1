namespace PMSTBZiXinBiao.Data
{
    /// <summary>
    /// Holds the same three values that GetAccessTokenInfo sends as grant_type, orgId and secret.
    /// </summary>
    public class AccessTokenSendData
    {
        /// <summary>
        /// 操作请求口令
        /// </summary>
        public string GrantType { get; set; }

        /// <summary>
        /// 机构编码
        /// </summary>
        public string OrgId { get; set; }

        /// <summary>
        /// 验证口令
        /// </summary>
        public string Secret { get; set; }
    }
}
