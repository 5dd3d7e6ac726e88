/*
 * Gives each BankSeparator value its display text through GetEnumFieldText.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;

    /// <summary>
    /// 行区切りを拡張するクラス
    /// </summary>
    public static class BankSeparatorEx
    {
        /// <summary>
        /// 文字列（CR・LF付・CR・LF・EOF付・EOF付・なし）に変換する
        /// </summary>
        /// <param name="separator">拡張対象</param>
        /// <returns>文字列に変換された行区切り（ほかの値は空）</returns>
        public static string ToStringEx(this BankSeparator separator)
        {
            // If the lookup yields null, callers get an empty string instead.
            return separator.GetEnumFieldText() ?? string.Empty;
        }
    }
}
