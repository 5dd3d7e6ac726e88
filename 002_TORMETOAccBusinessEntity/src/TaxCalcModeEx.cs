/*
 * Converts TaxCalcMode to either a Japanese label or a one-character symbol. Both switches return
 * an empty string for values they do not handle.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 税計算モードを拡張するクラス
    /// </summary>
    public static class TaxCalcModeEx
    {
        /// <summary>
        /// 文字列に変換する
        /// </summary>
        /// <param name="taxCalcMode">拡張対象</param>
        /// <returns>文字列に変換された消費税計算区分</returns>
        public static string ToStringEx(this TaxCalcMode taxCalcMode)
        {
            // All four defined modes have labels; anything else returns an empty string.
            switch (taxCalcMode)
            {
                case TaxCalcMode.None: return "税計算しない";
                case TaxCalcMode.In: return "内税自動計算";
                case TaxCalcMode.Out: return "外税自動計算";
                case TaxCalcMode.NoAssign: return "指定なし";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// 文字列に変換する
        /// </summary>
        /// <param name="taxCalcMode">拡張対象</param>
        /// <returns>文字列に変換された消費税計算区分</returns>
        public static string ToStringExSymbol(this TaxCalcMode taxCalcMode)
        {
            // Only In and Out have a symbol, ( and > respectively. None, NoAssign and any other
            // value return an empty string.
            switch (taxCalcMode)
            {
                case TaxCalcMode.None: return string.Empty;
                case TaxCalcMode.In: return "(";
                case TaxCalcMode.Out: return ">";
                case TaxCalcMode.NoAssign: return string.Empty;
                default: return string.Empty;
            }
        }
    }
}
