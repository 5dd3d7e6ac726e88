/*
 * Marks a business component error; apart from one constructor it sets the event log type to
 * Warning, not the base class's Error.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 業務コンポーネントの誤りを示すアプリケーション例外です。
    /// </summary>
    [Serializable]
    public class TormetoBCException : TormetoException
    {
        public TormetoBCException()
            : base(null, EventLogEntryType.Warning)
        {
        }

        public TormetoBCException(string message)
            : base(message, EventLogEntryType.Warning)
        {
        }

        /// <summary>
        /// The only constructor here that lets the caller choose the event log type, for example
        /// Error.
        /// </summary>
        public TormetoBCException(string message, EventLogEntryType type)
            : base(message, type)
        {
        }

        public TormetoBCException(string message, Exception exp)
            : base(message, exp, EventLogEntryType.Warning)
        {
        }

        protected TormetoBCException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
