using System.Runtime.InteropServices;

namespace ServiceContract.drarolia.Public
{
    /// <summary>
    /// 文件中一段数据的位置与长度
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FileSection
    {
        public long Position;
        public long Size;
    }

    /// <summary>
    /// 标书文件头（紧跟在 "%PMS-4.0%" 标识之后）
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FileHeader
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 39)]
        public byte[] token_v1;
        public byte FileStatus_v1;
        public ushort FileMajorVer_v1;
        public ushort FileMinorVer_v1;
        public byte FileType_v1;
        public FileSection FileDataInfo_v1;
        public FileSection EncryptKeyInfo_v1;
        public FileSection SignInfo_v1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
        public byte[] JM_Class_v2;
        public short FileVersion;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 39)]
        public byte[] PrjGuid_v3;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 11)]
        public byte[] PrjVersion_v3;
        public FileSection BidderInfo_v3;
    }

    /// <summary>
    /// 文件尾（CRC之后），指向扩展信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FileTail
    {
        public FileSection ExtendInfo;
    }

    /// <summary>
    /// 标书文件状态
    /// </summary>
    public enum FileStatus
    {
        /// <summary>
        /// 投标编制中
        /// </summary>
        Tbbz = 0,
        /// <summary>
        /// 已加密
        /// </summary>
        Encrypted = 1,
        /// <summary>
        /// 已签名
        /// </summary>
        LayOutSigned = 2,
        /// <summary>
        /// 已加密并签名
        /// </summary>
        EncryptLayoutSigned = 3,
        /// <summary>
        /// 设计并加密
        /// </summary>
        FsDesignAndEncrypt = 4
    }

    /// <summary>
    /// 标书文件类型（文件头 FileType_v1）
    /// </summary>
    public enum FileType
    {
        FtUnknow = 0,
        FtPackage = 1,
        /// <summary>
        /// 投标文件
        /// </summary>
        TbDoc = 2,
        /// <summary>
        /// 招标项目
        /// </summary>
        Pmszbprj = 3,
        /// <summary>
        /// 招标文件（发布）
        /// </summary>
        Pmszb = 4,
        /// <summary>
        /// 招标文件：与 Pmszb 同值
        /// </summary>
        FILE_TYPE_ZB = Pmszb,
        /// <summary>
        /// 补充工程项目
        /// </summary>
        Pmframesszbprj = 5,
        /// <summary>
        /// 补充文件（发布）
        /// </summary>
        PmframeZbys = 6,
        /// <summary>
        /// 控制价
        /// </summary>
        Pmkzj = 7
    }

    /// <summary>
    /// LoadFromFile 读出的标书文件信息
    /// </summary>
    public class BidFileInfor
    {
        public string FileToken { get; set; }
        public short FileVersion { get; set; }
        public FileStatus FileStatus { get; set; }
        public FileType FileType { get; set; }
        /// <summary>
        /// 加密类别（CA标识）
        /// </summary>
        public string FileCryptType { get; set; }
        public string EncryptData { get; set; }
        public string SignData { get; set; }
        public int FileCrc { get; set; }
        /// <summary>
        /// 取出的数据段所在的临时文件
        /// </summary>
        public string FileName { get; set; }
        public string FileMd5 { get; set; }
    }
}
