/*
 * Extension form of ClTool's three-argument formatter, so decimals can be formatted inline.
 */
namespace TORMETO.Pelrinix.ClTools
{
    public static partial class DecimalExtension
    {
        /// <summary>数値を編集方法と小数部の桁数で表示用の文字列にします（ClTool.GetDisplayString と同じ）。</summary>
        public static string GetDisplayString(this decimal value, int digit, NumericEditType editType)
        {
            return ClTool.GetDisplayString(value, digit, editType);
        }
    }
}
