/*
 * Indent depth 0–9, where each member's text attribute holds two spaces per level, so Indent3
 * carries six spaces and Indent9 eighteen.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// インデントの段数
    /// </summary>
    public enum IndentCount
    {
        /// <summary>0段</summary>
        [EnumFieldTextAttribute("")]
        None = 0,
        /// <summary>1段</summary>
        [EnumFieldTextAttribute("  ")]
        Indent1 = 1,
        /// <summary>2段</summary>
        [EnumFieldTextAttribute("    ")]
        Indent2 = 2,
        /// <summary>3段</summary>
        [EnumFieldTextAttribute("      ")]
        Indent3 = 3,
        /// <summary>4段</summary>
        [EnumFieldTextAttribute("        ")]
        Indent4 = 4,
        /// <summary>5段</summary>
        [EnumFieldTextAttribute("          ")]
        Indent5 = 5,
        /// <summary>6段</summary>
        [EnumFieldTextAttribute("            ")]
        Indent6 = 6,
        /// <summary>7段</summary>
        [EnumFieldTextAttribute("              ")]
        Indent7 = 7,
        /// <summary>8段</summary>
        [EnumFieldTextAttribute("                ")]
        Indent8 = 8,
        /// <summary>9段</summary>
        [EnumFieldTextAttribute("                  ")]
        Indent9 = 9,

        // 呼び出し側が使う別名
        Zero = None, One = Indent1, Two = Indent2, Three = Indent3, Four = Indent4,
        /// <summary>
        /// The short aliases only reach level 4, so deeper indents must use Indent5 to Indent9 by
        /// name or a cast such as (IndentCount)7. Zero and D0 both equal None and share its value
        /// 0.
        /// </summary>
        D0 = None, D1 = Indent1, D2 = Indent2, D3 = Indent3, D4 = Indent4,
    }
}
