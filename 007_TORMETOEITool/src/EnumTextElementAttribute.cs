/*
 * Attaches a single text value to an enum field; AttributeUsage limits it to fields and to one per
 * field.
 */
using System;

namespace TORMETO.EITool
{
    /// <summary>
    /// Enumの各値に、補足文字列（EI文法のテキスト値）を持たせることができます。
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    internal sealed class EnumTextElementAttribute : Attribute
    {
        /// <summary>
        /// 補足文字列（EI文法のテキスト値）
        /// </summary>
        public string Element { get; }

        /// <summary> 
        /// EnumTextElementAttributeのインスタンスを初期化します。 
        /// </summary> 
        /// <param name="element">付随させるEnum値の補足文字列（EI文法のテキスト値）</param>
        public EnumTextElementAttribute(string element)
        {
            // Stored as given, so a null element is kept.
            this.Element = element;
        }
    }
}
