/*
 * Plain holder for machine identification values such as CPU, disk and board serials, MAC and IP
 * addresses. Each value is kept as a string with no parsing or validation, and the single values
 * and their list forms are separate properties.
 */
namespace PMSCore.Data
{
    public class HardWareInfoData
    {
        public string IpAdress { get; set; }
        public string IpAdressList { get; set; }
        /// <summary>
        /// CPU序号
        /// </summary>
        public string CpuInfo { get; set; }
        /// <summary>
        /// 硬盘序号
        /// </summary>
        public string DiskdriveridInfo { get; set; }
        /// <summary>
        ///  网卡MAC地址
        /// </summary>
        public string Macaddress { get; set; }
        /// <summary>
        ///  网卡MAC地址列表
        /// </summary>
        public string MacaddressList { get; set; }
        /// <summary>
        /// 主板编号
        /// </summary>
        public string Boardsn { get; set; }
        public string TbLockNumStr { get; set; }
        public string LockNumStr { get; set; }

        public string toolIdNumber { get; set; }
    }
}
