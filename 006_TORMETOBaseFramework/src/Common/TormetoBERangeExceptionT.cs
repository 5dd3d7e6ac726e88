/*
 * Range validation error that also keeps the allowed bounds in their own type, while it can still
 * be caught as the non-generic range error.
 */
using System;
using System.Runtime.Serialization;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 業務エンティティの検証エラー(値が範囲外)。許される範囲を持ちます。
    /// </summary>
    /// <typeparam name="T">値の型</typeparam>
    [Serializable]
    public class TormetoBERangeException<T> : TormetoBERangeException
    {
        /// <param name="target">誤りのある項目</param>
        /// <param name="message">エラーを説明するメッセージ</param>
        /// <param name="tag">付加情報</param>
        /// <param name="minimum">許される最小値</param>
        /// <param name="maximum">許される最大値</param>
        public TormetoBERangeException(string target, string message, object tag, T minimum, T maximum)
            : base(target, message, tag)
        {
            // The bounds are set only here; the private setters keep them fixed afterwards.
            this.Minimum = minimum;
            this.Maximum = maximum;
        }

        /// <summary>
        /// Deserialization constructor; it hands the stored data to the base class.
        /// </summary>
        protected TormetoBERangeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>許される最小値</summary>
        public T Minimum { get; private set; }

        /// <summary>許される最大値</summary>
        public T Maximum { get; private set; }
    }
}
