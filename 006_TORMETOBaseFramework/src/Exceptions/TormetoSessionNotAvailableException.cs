/*
 * Raised when no session can be used because the database cannot be reached, with the message and
 * optional inner exception passed to the base class. IsApplicationExited is false unless set after
 * construction, and tells callers the target application had already ended.
 */
using System;
using System.Data.Common;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// データベースに接続できず、セッションが使えないときの例外です。
    /// </summary>
    [Serializable]
    public class TormetoSessionNotAvailableException : TormetoException
    {
        public TormetoSessionNotAvailableException(string message)
            : base(message)
        {
        }

        public TormetoSessionNotAvailableException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>接続先のアプリケーションが既に終わっていたとき true。</summary>
        public bool IsApplicationExited { get; set; }

        protected TormetoSessionNotAvailableException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
