/*
 * Holds an exception's type name, message and stack trace as settable properties. Inner exceptions
 * form a chain of nested containers.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 例外を XML に書ける形（型名・メッセージ・スタックトレース・内部例外）にしたものです。
    /// </summary>
    [Serializable]
    public class ExceptionContainer
    {
        public string TypeName { get; set; }
        public string Message { get; set; }
        public string StackTrace { get; set; }
        public ExceptionContainer InnerException { get; set; }
    }
}
