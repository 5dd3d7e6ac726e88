/*
 * Copies an exception's full type name, message and stack trace into an ExceptionContainer, then
 * recurses on the inner exception so the whole chain is nested. A null input, including the end of
 * the chain, yields null.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 例外を、Web サービスやログで受け渡せる <see cref="ExceptionContainer"/> に変えます。
    /// </summary>
    public static class ExceptionConverter
    {
        public static ExceptionContainer ConvertWSExceptionContainer(Exception exception)
        {
            if (exception == null)
            {
                return null;
            }
            return new ExceptionContainer
            {
                TypeName = exception.GetType().FullName,
                Message = exception.Message,
                StackTrace = exception.StackTrace,
                InnerException = ConvertWSExceptionContainer(exception.InnerException),
            };
        }
    }
}
