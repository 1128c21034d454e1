/*
 * Carries returned data as an untyped object; BaseActions.success fills it.
 */
namespace SelveMex.selvemex.bean
{
    /// <summary>
    /// 动作响应：服务返回的数据
    /// </summary>
    public class BaseResp
    {
        public object response { get; set; }
    }
}
