/*
 * Attaches a display text to an enum field or property; the constructor stores the given string in
 * Text unchanged, null included.
 */
using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 列挙値の表示用テキストを指定します。
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class EnumFieldTextAttribute : Attribute
    {
        /// <summary>表示用テキストを指定して初期化します。</summary>
        public EnumFieldTextAttribute(string text)
        {
            this.Text = text;
        }

        /// <summary>表示用テキストを取得します。</summary>
        public string Text { get; private set; }
    }
}
