/*
 * Lets any enum value fetch its display name by forwarding to TermTool.GetEnumFieldText.
 */
using System;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 列挙値の表示名（EnumFieldText の文字列を会計の用語に置き換えたもの。TermTool.GetEnumFieldText）を値から引く拡張メソッドです。
    /// </summary>
    public static class EnumFieldTextExtensions
    {
        public static string GetEnumFieldText(this Enum value)
        {
            return TermTool.GetEnumFieldText(value);
        }
    }
}
