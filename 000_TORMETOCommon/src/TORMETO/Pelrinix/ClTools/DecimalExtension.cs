namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 数値を表示用の文字列に編集する拡張メソッドです。
    /// </summary>
    public static partial class DecimalExtension
    {
        /// <summary>
        /// 数値を編集方法と小数部の桁数で表示用の文字列にします（ClTool.GetDisplayString と同じ）。
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="digit">小数部の桁数</param>
        /// <param name="editType">編集方法</param>
        /// <param name="isDisplayZero">ゼロを表示するなら true</param>
        public static string GetDisplayString(this decimal value, int digit, NumericEditType editType, bool isDisplayZero)
        {
            return ClTool.GetDisplayString(value, digit, editType, isDisplayZero);
        }
    }
}
