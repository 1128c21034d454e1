/*
 * Carries a request body as an untyped object in request.
 */
namespace SelveMex.selvemex.bean
{
    /// <summary>
    /// 动作请求：请求体原样交给动作
    /// </summary>
    public class BaseReq
    {
        public object request { get; set; }
    }
}
