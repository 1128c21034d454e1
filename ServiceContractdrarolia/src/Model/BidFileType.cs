namespace ServiceContract.drarolia
{
    /// <summary>
    /// 打开的工程文件类别
    /// </summary>
    public enum BidFileType
    {
        /// <summary>
        /// 投标项目（非正式投标文件）
        /// </summary>
        File = 0,
        /// <summary>
        /// 已加密投标文件
        /// </summary>
        EncrypTbFile,
        /// <summary>
        /// 投标文件
        /// </summary>
        TbFile,
        /// <summary>
        /// 非正式投标文件台账
        /// </summary>
        NonoffttStandingBook,
        /// <summary>
        /// 投标文件目录
        /// </summary>
        DirBidFile,
        /// <summary>
        /// 招标项目
        /// </summary>
        Pmszbprj,
        /// <summary>
        /// 补充工程项目
        /// </summary>
        PmszbprjPmframe,
        /// <summary>
        /// 控制价文件
        /// </summary>
        Pmkzj,
        /// <summary>
        /// 控制价招标项目
        /// </summary>
        KzjPmszbprj,
        /// <summary>
        /// 招标文件（Word/PDF）
        /// </summary>
        Zbw,
        /// <summary>
        /// 投标文件（Word/PDF）
        /// </summary>
        Tbw,
        工程量清单
    }

    /// <summary>
    /// 工程的编辑方式
    /// </summary>
    public enum EditMode
    {
        Edit = 0,
        ReadOnly
    }
}
