/*
 * Validation error for a string left empty; it adds no state beyond the item, message and tag
 * passed to TormetoBEException.
 */
using System;
using System.Runtime.Serialization;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 業務エンティティの検証エラー(文字列が空)
    /// </summary>
    [Serializable]
    public class TormetoBEStringEmptyException : TormetoBEException
    {
        /// <param name="target">誤りのある項目</param>
        /// <param name="message">エラーを説明するメッセージ</param>
        /// <param name="tag">付加情報</param>
        public TormetoBEStringEmptyException(string target, string message, object tag)
            : base(target, message, tag)
        {
        }

        /// <summary>
        /// Deserialization constructor; all of its state belongs to the base class.
        /// </summary>
        protected TormetoBEStringEmptyException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
