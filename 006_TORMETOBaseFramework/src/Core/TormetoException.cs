/*
 * Base of the application's exceptions, adding the event log entry type to record them under;
 * constructors that take no type chain to the ones that do, passing Error.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// アプリケーション例外の基本クラスです。イベントログの出力種類を保持します。
    /// </summary>
    [Serializable]
    public class TormetoException : ApplicationException
    {
        public TormetoException()
            : this(null, EventLogEntryType.Error)
        {
        }

        public TormetoException(string message)
            : this(message, EventLogEntryType.Error)
        {
        }

        /// <summary>
        /// The two constructors that take a type are the only places it is set, and the property
        /// has no public setter, so it cannot change after construction.
        /// </summary>
        public TormetoException(string message, EventLogEntryType type)
            : base(message)
        {
            this.EventLogEntryType = type;
        }

        public TormetoException(string message, Exception exp)
            : this(message, exp, EventLogEntryType.Error)
        {
        }

        public TormetoException(string message, Exception exp, EventLogEntryType type)
            : base(message, exp)
        {
            this.EventLogEntryType = type;
        }

        protected TormetoException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>イベントログの出力種類を取得します。</summary>
        public EventLogEntryType EventLogEntryType { get; private set; }
    }
}
