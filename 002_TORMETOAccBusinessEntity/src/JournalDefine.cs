using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳入力機能に関わる定義集。
    /// </summary>
    public static class JournalDefine
    {
        /// <summary>
        /// 最大桁数プラス
        /// </summary>
        public const int MaxDigitPlus = 12;

        /// <summary>
        /// 最大桁数マイナス
        /// </summary>
        public const int MaxDigitMinus = 11;

        /// <summary>
        /// 許容される金額の値の最大値（1000億未満）
        /// </summary>
        public static readonly decimal MaximumMoney_11Digit = new decimal(99999999999L);

        /// <summary>
        /// 許容される金額の値の最小値（100億未満）
        /// </summary>
        public static readonly decimal MinimumMoney_11Digit = new decimal(-9999999999L);

        /// <summary>
        /// 許容される税明細金額の値の最大値。（100億未満）
        /// </summary>
        public static readonly decimal MaximumTaxMoney_10Digit = new decimal(9999999999);

        /// <summary>
        /// 許容される税明細金額の値の最小値。（10億未満）
        /// </summary>
        public static readonly decimal MinimumTaxMoney_10Digit = new decimal(-999999999);

        /// <summary>
        /// 許容される金額の値の最大値。（1兆未満）
        /// </summary>
        public static readonly decimal MaximumMoney = new decimal(999999999999L);

        /// <summary>
        /// 許容される金額の値の最小値（1000億未満）
        /// </summary>
        public static readonly decimal MinimumMoney = new decimal(-99999999999L);

        /// <summary>
        /// 許容される税明細金額の値の最大値。（1000億未満）
        /// </summary>
        public static readonly decimal MaximumTaxMoney = new decimal(99999999999);

        /// <summary>
        /// 許容される税明細金額の値の最小値。（100億未満）
        /// </summary>
        public static readonly decimal MinimumTaxMoney = new decimal(-9999999999);
    }
}
