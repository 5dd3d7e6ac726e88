using System.Globalization;

namespace TORMETO.Acc.Client.Journal.N210
{
    /// <summary>
    /// テキスト定義クラス
    /// </summary>
    static class TextDefine
    {
        /// <summary>
        /// 指定なし
        /// </summary>
        public const string NotSelect = "指定なし";

        /// <summary>
        /// ロック文字を取得する
        /// </summary>
        /// <param name="nameLength">設定文字数</param>
        public static string GetLockString(int nameLength)
        {
            // Zero gives an empty string, and a negative length throws
            // ArgumentOutOfRangeException.
            return new string('*', nameLength);
        }
    }

    /// <summary>
    /// 比率情報に関する定義クラス
    /// </summary>
    static class RatioDefine
    {
        /// <summary>
        /// 部門比率格納用桁定義
        /// </summary>
        public const string BuRatioLockText = "************.**";

        /// <summary>
        /// 科目比率格納用桁定義
        /// </summary>
        public const string KmkRatioLockText = "*****.**";

        /// <summary>
        /// 上限値定義(部門比率)
        /// </summary>
        static readonly decimal MaxLimitBuRatio = 999999999999.99m;

        /// <summary>
        /// 下限値定義(部門比率)
        /// </summary>
        static readonly decimal MinLimitBuRatio = -99999999999.99m;

        /// <summary>
        /// 上限値定義(科目比率)
        /// </summary>
        static readonly decimal MaxLimitKmkRatio = 9999.99m;

        /// <summary>
        /// 下限値定義(科目比率)
        /// </summary>
        static readonly decimal MinLimitKmkRatio = -999.99m;

        /// <summary>
        /// 取得比率の整合性チェック
        /// </summary>
        /// <param name="ratio">比率</param>
        /// <param name="isBuRatio">部門比率であるか true→部門比率, false→科目比率</param>
        /// <returns>範囲内→true, 範囲外→false</returns>
        public static bool ValidatePasteRatio(decimal ratio, bool isBuRatio)
        {
            // Both bounds are inclusive. The lower bound has one digit fewer than the upper, for
            // example -99999999999.99 against 999999999999.99.
            if (isBuRatio)
            {
                return MinLimitBuRatio <= ratio && ratio <= MaxLimitBuRatio;
            }
            return MinLimitKmkRatio <= ratio && ratio <= MaxLimitKmkRatio;
        }

        /// <summary>
        /// 比率を固定小数点に変換する
        /// </summary>
        /// <param name="ratio">比率</param>
        /// <returns>比率(固定小数点表記)</returns>
        public static decimal ConvertDecimalPoint(decimal ratio)
        {
            decimal returnValue = decimal.Zero;
            // F2 rounds to two decimals, for example 12.345 gives "12.35" and -0.005 gives
            // "-0.01". The text is formatted with the invariant culture and parsed with '.' as the
            // separator, a leading sign allowed and no group separators.
            if (!decimal.TryParse(ratio.ToString("F2", CultureInfo.InvariantCulture),
                                NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign,
                                new NumberFormatInfo() { NumberDecimalDigits = 2 },
                                out returnValue))
            {
                // Text that does not parse gives 0 rather than an exception.
                return 0m;
            }
            return returnValue;
        }
    }
}
