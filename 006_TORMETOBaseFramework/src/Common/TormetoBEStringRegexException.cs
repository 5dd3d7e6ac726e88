/*
 * Validation error for a string that fails a regular-expression check; it keeps the pattern next
 * to the item, message and tag held by the base class.
 */
using System;
using System.Runtime.Serialization;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 業務エンティティの検証エラー(文字列が正規表現に合わない)
    /// </summary>
    [Serializable]
    public class TormetoBEStringRegexException : TormetoBEException
    {
        /// <param name="target">誤りのある項目</param>
        /// <param name="message">エラーを説明するメッセージ</param>
        /// <param name="tag">付加情報</param>
        /// <param name="pattern">検査した正規表現</param>
        public TormetoBEStringRegexException(string target, string message, object tag, string pattern)
            : base(target, message, tag)
        {
            // Set only in this constructor, so handlers can report which expression the value
            // failed.
            this.Pattern = pattern;
        }

        protected TormetoBEStringRegexException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>検査した正規表現</summary>
        public string Pattern { get; private set; }
    }
}
