/*
 * Writes an error entry through log4net, using a logger named for ErrorWrap when the caller passes
 * none, and using the exception overload only when there is an exception.
 */
using System;
using log4net;

namespace ServiceContract.drarolia.Public
{
    /// <summary>
    /// 统一的错误日志记录
    /// </summary>
    public static class ErrorWrap
    {
        /// <summary>
        /// 记录错误信息，有异常时连同异常一起记录
        /// </summary>
        public static void Log(ILog log, Exception ex, string message)
        {
            var logger = log ?? LogManager.GetLogger(typeof(ErrorWrap));
            if (ex == null)
            {
                logger.Error(message);
            }
            else
            {
                logger.Error(message, ex);
            }
        }
    }
}
