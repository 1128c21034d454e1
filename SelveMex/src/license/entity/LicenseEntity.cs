namespace SelveMex.selvemex.license.entity
{
    /// <summary>
    /// 解析后的许可数据（由 LicenseDataStrategy 产生，无人读取其字段）
    /// </summary>
    public class LicenseEntity
    {
    }
}
