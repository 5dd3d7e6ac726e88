/*
 * Validation error for a flags value outside the defined flags; the item, message and tag all live
 * in the TormetoBEException base.
 */
using System;
using System.Runtime.Serialization;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 業務エンティティの検証エラー(フラグの値が定義されていない)
    /// </summary>
    [Serializable]
    public class TormetoBEFlagsException : TormetoBEException
    {
        /// <param name="target">誤りのある項目</param>
        /// <param name="message">エラーを説明するメッセージ</param>
        /// <param name="tag">付加情報</param>
        public TormetoBEFlagsException(string target, string message, object tag)
            : base(target, message, tag)
        {
        }

        /// <summary>
        /// Deserialization constructor; all of its state comes from the base class.
        /// </summary>
        protected TormetoBEFlagsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
