namespace ServiceContract.drarolia.tb
{
    /// <summary>
    /// CA锁（证书）服务：加解密投标文件的密钥、签名和验签
    /// </summary>
    public interface ICaService
    {
        /// <summary>
        /// 初始化CA设备
        /// </summary>
        bool Init();

        /// <summary>
        /// 选择证书
        /// </summary>
        bool SelectCaCert();

        /// <summary>
        /// 证书持有单位名称
        /// </summary>
        string GetCertificateName();

        string GetCertSerialNumber();

        /// <summary>
        /// 用证书公钥加密
        /// </summary>
        bool EncryptString(string source, out string encrypted, string cert);

        /// <summary>
        /// 用证书私钥解密
        /// </summary>
        bool DecryptString(string encrypted, out string source);

        bool SignString(string source, out string signData);

        bool VerifyString(string source, string signData);

        string GetLastErrorText();
    }

    /// <summary>
    /// 按加密方式（JM_Class，如 PMCA）取得CA服务
    /// </summary>
    public interface ICaServiceFactory
    {
        ICaService CreateCaService(string caToken);
    }
}
