/*
 * Validation error for an enum value that isn't defined; it carries only the item, message and tag
 * held by TormetoBEException.
 */
using System;
using System.Runtime.Serialization;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 業務エンティティの検証エラー(列挙型の値が定義されていない)
    /// </summary>
    [Serializable]
    public class TormetoBEEnumException : TormetoBEException
    {
        /// <param name="target">誤りのある項目</param>
        /// <param name="message">エラーを説明するメッセージ</param>
        /// <param name="tag">付加情報</param>
        public TormetoBEEnumException(string target, string message, object tag)
            : base(target, message, tag)
        {
        }

        /// <summary>
        /// Deserialization constructor; the class has no fields of its own to restore.
        /// </summary>
        protected TormetoBEEnumException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
