using System;

namespace ServiceContract.drarolia.zb.Review
{
    /// <summary>
    /// 方法的默认参数项
    /// </summary>
    [Serializable]
    public class MethodAdd : Add
    {
    }
}
