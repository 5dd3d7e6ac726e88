/*
 * Validation error for a value out of range; it is the base for the generic form that also records
 * the bounds.
 */
using System;
using System.Runtime.Serialization;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 業務エンティティの検証エラー(値が範囲外)
    /// </summary>
    [Serializable]
    public class TormetoBERangeException : TormetoBEException
    {
        /// <param name="target">誤りのある項目</param>
        /// <param name="message">エラーを説明するメッセージ</param>
        /// <param name="tag">付加情報</param>
        public TormetoBERangeException(string target, string message, object tag)
            : base(target, message, tag)
        {
        }

        /// <summary>
        /// Deserialization constructor; this class adds nothing beyond what the base restores.
        /// </summary>
        protected TormetoBERangeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
