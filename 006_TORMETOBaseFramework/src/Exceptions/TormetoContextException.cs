/*
 * Signals that the call context does not fit the requested operation. It adds no members to
 * TormetoException and only forwards message, inner exception or serialization data to the base
 * constructors.
 */
using System;
using System.Data.Common;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 呼び出しコンテキスト（セッション・接続の状態）が処理に合わないときの例外です。
    /// </summary>
    [Serializable]
    public class TormetoContextException : TormetoException
    {
        public TormetoContextException()
        {
        }

        public TormetoContextException(string message)
            : base(message)
        {
        }

        public TormetoContextException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected TormetoContextException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
