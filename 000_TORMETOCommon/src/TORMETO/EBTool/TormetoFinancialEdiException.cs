/*
 * Exception raised when financial EDI or camt.052 text cannot be read; the underlying XML or
 * format error is carried as the inner exception.
 */
using System;
using System.Runtime.Serialization;
using TORMETO.BaseFramework;

namespace TORMETO.EBTool
{
    /// <summary>
    /// 金融EDI情報・入出金取引明細の電文が読めないときの例外です。
    /// </summary>
    [Serializable]
    public class TormetoFinancialEdiException : TormetoException
    {
        public TormetoFinancialEdiException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Used when a serialized instance is restored.
        /// </summary>
        protected TormetoFinancialEdiException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
