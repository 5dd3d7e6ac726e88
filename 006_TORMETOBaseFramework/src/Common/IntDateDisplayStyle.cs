namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 日付を画面やメッセージに出すときの形です（IntDate.ToDisplayString）。暦（西暦・和暦）は KoyomiMode で決まります。
    /// 呼び出し側は版ごとの別名で呼ぶため、別名は同じ値に写します。
    /// </summary>
    public enum IntDateDisplayStyle
    {
        /// <summary>年月日（例: 令和 6年 4月 1日 / 2024年 4月 1日）</summary>
        Full = 0,
        Formal = Full,
        YearMonthDay = Full,
        Both = Full,
        YYYYMMDD_JST_GengouMark_Nengappi = Full,
        LongSeparateKanjiTextAD = Full,
        BundledWarekiFor1Period = Full,

        /// <summary>年月日と曜日（例: 2024年 4月 1日(月)）</summary>
        IncludeDayOfWeek = 1,
        YYYYMMWK = IncludeDayOfWeek,

        /// <summary>数字と区切り（例: R06/04/01 / 2024/04/01）</summary>
        Simple = 2,
        // A260 の名前（別名・別の版の値）
        Full正式名称 = Full,
        // N210 の名前（別名・別の版の値）
        和暦表示_MM月dd日E曜日 = IncludeDayOfWeek,
        // A280 の名前（別名・別の版の値）
        年月日 = Full,
    }
}
