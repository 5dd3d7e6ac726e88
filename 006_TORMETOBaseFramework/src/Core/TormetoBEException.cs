/*
 * Reports a failed entity value check as a TormetoException logged as Warning, optionally naming
 * the failing item and carrying extra data for whoever catches it.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 業務エンティティの値の検証で発生する例外です。誤りのある項目と付加情報を保持します。
    /// </summary>
    [Serializable]
    public class TormetoBEException : TormetoException
    {
        public TormetoBEException()
            : base(null, EventLogEntryType.Warning)
        {
        }

        public TormetoBEException(string message)
            : base(message, EventLogEntryType.Warning)
        {
        }

        public TormetoBEException(string message, Exception exp)
            : base(message, exp, EventLogEntryType.Warning)
        {
        }

        /// <param name="target">誤りのある項目</param>
        /// <param name="message">エラーを説明するメッセージ</param>
        /// <param name="tag">付加情報</param>
        public TormetoBEException(string target, string message, object tag)
            : base(message, EventLogEntryType.Warning)
        {
            // Only this constructor sets Target and Tag; every other constructor leaves both null,
            // so handlers must allow for a missing item name and tag.
            this.Target = target;
            this.Tag = tag;
        }

        protected TormetoBEException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>誤りのある項目を取得します。</summary>
        public string Target { get; private set; }

        /// <summary>付加情報を取得します。</summary>
        public object Tag { get; private set; }
    }
}
