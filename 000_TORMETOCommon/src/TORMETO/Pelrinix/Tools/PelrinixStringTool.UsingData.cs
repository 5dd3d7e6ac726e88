/*
 * Shorter UsingData overload that formats through ClTool.GetDisplayString with zero not blanked
 * and negatives shown without the triangle.
 */
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Tools
{
    public static partial class PelrinixStringTool
    {
        /// <summary>
        /// 数値を桁数と編集の種類で表示用の文字列にします。
        /// </summary>
        public static string UsingData(this decimal value, int digit, NumericEditType editType)
        {
            return ClTool.GetDisplayString(value, digit, editType, false, false);
        }
    }
}
