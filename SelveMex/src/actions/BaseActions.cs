/*
 * Base for actions: a subclass takes its inputs in init from a context dictionary, and success
 * wraps any result in the response property of a BaseResp.
 */
using System.Collections.Generic;
using SelveMex.selvemex.bean;

namespace SelveMex.selvemex.actions
{
    /// <summary>
    /// 动作基类：由动作上下文初始化，结果包成响应返回
    /// </summary>
    public abstract class BaseActions
    {
        public abstract void init(Dictionary<string, object> actionContext);

        /// <summary>
        /// 成功响应，带回服务返回的数据
        /// </summary>
        protected BaseResp success(object response)
        {
            return new BaseResp { response = response };
        }
    }
}
