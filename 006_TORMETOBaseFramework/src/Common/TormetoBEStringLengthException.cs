/*
 * Validation error for a string over its allowed length; it carries only the item, message and tag
 * kept by TormetoBEException.
 */
using System;
using System.Runtime.Serialization;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 業務エンティティの検証エラー(文字列が長すぎる)
    /// </summary>
    [Serializable]
    public class TormetoBEStringLengthException : TormetoBEException
    {
        /// <param name="target">誤りのある項目</param>
        /// <param name="message">エラーを説明するメッセージ</param>
        /// <param name="tag">付加情報</param>
        public TormetoBEStringLengthException(string target, string message, object tag)
            : base(target, message, tag)
        {
        }

        /// <summary>
        /// Deserialization constructor; the class has no fields of its own to restore.
        /// </summary>
        protected TormetoBEStringLengthException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
