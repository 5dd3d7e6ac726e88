/*
 * Marks an argument error; each constructor forwards message and inner exception to
 * TormetoException with the event log type set to Warning.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 引数の誤りを示すアプリケーション例外です。
    /// </summary>
    [Serializable]
    public class TormetoArgumentException : TormetoException
    {
        public TormetoArgumentException()
            : base(null, EventLogEntryType.Warning)
        {
        }

        public TormetoArgumentException(string message)
            : base(message, EventLogEntryType.Warning)
        {
        }

        public TormetoArgumentException(string message, Exception exp)
            : base(message, exp, EventLogEntryType.Warning)
        {
        }

        /// <summary>
        /// Used on deserialization; hands the data straight to the base class.
        /// </summary>
        protected TormetoArgumentException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
