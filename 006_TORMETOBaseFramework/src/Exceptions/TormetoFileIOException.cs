/*
 * Reports a failed file or directory operation, passing the message and the underlying exception
 * straight to TormetoException. The protected constructor serves serialization.
 */
using System;
using System.Runtime.Serialization;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// ファイルやディレクトリの入出力に失敗したときの例外です。
    /// </summary>
    [Serializable]
    public class TormetoFileIOException : TormetoException
    {
        public TormetoFileIOException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected TormetoFileIOException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
