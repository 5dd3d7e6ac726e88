/*
 * Validation error for a required value left unset; it keeps no data beyond the item, message and
 * tag passed to TormetoBEException.
 */
using System;
using System.Runtime.Serialization;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 業務エンティティの検証エラー(値が設定されていない)
    /// </summary>
    [Serializable]
    public class TormetoBENullException : TormetoBEException
    {
        /// <param name="target">誤りのある項目</param>
        /// <param name="message">エラーを説明するメッセージ</param>
        /// <param name="tag">付加情報</param>
        public TormetoBENullException(string target, string message, object tag)
            : base(target, message, tag)
        {
        }

        /// <summary>
        /// Deserialization constructor; only the base class holds data to restore.
        /// </summary>
        protected TormetoBENullException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
