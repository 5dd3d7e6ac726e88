/*
 * Holds row attribute strings for the three H7600 page layouts, with one nested class each for
 * Denpyo, Hinmei and Nikkei. Strings are unique inside a nested class but repeat across them. For
 * example, RowDefault1 is Denpyo.RowDefault, Hinmei.RowDefaultIppanSyohinDecimal and
 * Nikkei.RowDefault1, so the class path, not the string, tells which row is meant. In the numbered
 * families of four, the odd values are the rows and each even value is the tax line of the row
 * before it.
 */
namespace TORMETO.Pelrinix.Client.Report.H7600
{
    /// <summary>
    /// 行属性を保持します。
    /// </summary>
    internal static class RowType
    {
        /// <summary>
        /// 伝票ごとページ用の行属性
        /// </summary>
        public static class Denpyo
        {
            /// <summary>明細行（ヘッダ）</summary>
            public const string RowDayMei = "RowDefault_Hedar";
            /// <summary>明細行（日付）</summary>
            public const string RowDefault = "RowDefault1";
            /// <summary>明細行（消費税）</summary>
            public const string RowDefaultMenZei = "RowDefault2";
            /// <summary>伝票計</summary>
            public const string RowDayTotal1 = "RowDayTotal1";
            /// <summary>伝票計（消費税）</summary>
            public const string RowDayTotal2 = "RowDayTotal2";
            /// <summary>伝票計</summary>
            public const string RowDayTotal3 = "RowDayTotal3";
            /// <summary>伝票計（消費税）</summary>
            public const string RowDayTotal4 = "RowDayTotal4";
            /// <summary>伝票計調整</summary>
            public const string RowDayTotalizer1 = "RowDayTotalizer1";
            /// <summary>伝票計調整（消費税）</summary>
            public const string RowDayTotalizer2 = "RowDayTotalizer2";
            /// <summary>伝票計期間外調整</summary>
            public const string RowDayTotalizer3 = "RowDayTotalizer3";
            /// <summary>伝票計期間外調整（消費税）</summary>
            public const string RowDayTotalizer4 = "RowDayTotalizer4";
            /// <summary>期間計</summary>
            public const string RowKikanTotal1 = "RowKikanTotal1";
            /// <summary>期間計（消費税）</summary>
            public const string RowKikanTotal2 = "RowKikanTotal2";
            /// <summary>期間計</summary>
            public const string RowKikanTotal3 = "RowKikanTotal3";
            /// <summary>期間計（消費税）</summary>
            public const string RowKikanTotal4 = "RowKikanTotal4";
            /// <summary>期間計調整</summary>
            public const string RowKikanTotalizer1 = "RowKikanTotalizer1";
            /// <summary>期間計調整（消費税）</summary>
            public const string RowKikanTotalizer2 = "RowKikanTotalizer2";
            /// <summary>期間計期間外調整</summary>
            public const string RowKikanTotalizer3 = "RowKikanTotalizer3";
            /// <summary>期間計期間外調整（消費税）</summary>
            public const string RowKikanTotalizer4 = "RowKikanTotalizer4";

            /// <summary>
            /// Every nested class ends with this same RowUchiwake value.
            /// </summary>
            public const string RowUchiwake = "RowUchiwake";
        }

        /// <summary>
        /// 商品ごとページ用の行属性
        /// </summary>
        public static class Hinmei
        {
            /// <summary>
            /// The header value is the same string as Denpyo.RowDayMei.
            /// </summary>
            public const string RowDefault_Header = "RowDefault_Hedar";
            /// <summary>
            /// Numbered rows come in Decimal and String pairs, where pair n takes the values 2n-1
            /// and 2n. So the fourth pair, Nebiki, maps to RowDefault7 and RowDefault8.
            /// </summary>
            public const string RowDefaultIppanSyohinDecimal = "RowDefault1";
            public const string RowDefaultIppanSyohinString = "RowDefault2";
            public const string RowDefaultZatsuSyohinDecimal = "RowDefault3";
            public const string RowDefaultZatsuSyohinString = "RowDefault4";
            public const string RowDefaultSyozappiDecimal = "RowDefault5";
            public const string RowDefaultSyozappiString = "RowDefault6";
            public const string RowDefaultNebikiDecimal = "RowDefault7";
            public const string RowDefaultNebikiString = "RowDefault8";
            /// <summary>
            /// The Kiji rows break the pairing: RowDefault9 and RowDefault10 stand alone.
            /// </summary>
            public const string RowDefaultKiji = "RowDefault9";
            public const string RowDefaultKijiSuryo = "RowDefault10";
            /// <summary>
            /// These two and the next two carry descriptive values rather than numbers, so they
            /// never clash with the RowDefault series.
            /// </summary>
            public const string RowDefaultSyohizeiCyosei1 = "RowDefaultSyohizeiCyosei1";
            public const string RowDefaultSyohizeiCyosei2 = "RowDefaultSyohizeiCyosei2";
            public const string RowDefault_SyohinMei2 = "RowDefault_SyohinMei2";
            public const string RowDefault_KikakuKataban = "RowDefault_KikakuKataban";
            /// <summary>
            /// The same 2n-1, 2n rule applies to each total family, so RowDenpyoTotal2Decimal is
            /// RowDenpyoTotal3 and RowDenpyoTotal2String is RowDenpyoTotal4.
            /// </summary>
            public const string RowDenpyoTotal1Decimal = "RowDenpyoTotal1";
            public const string RowDenpyoTotal1String = "RowDenpyoTotal2";
            public const string RowDenpyoTotal2Decimal = "RowDenpyoTotal3";
            public const string RowDenpyoTotal2String = "RowDenpyoTotal4";
            /// <summary>
            /// Totalizer pairs work the same way: pair 1 takes values 1 and 2, and pair 2 takes 3
            /// and 4.
            /// </summary>
            public const string RowDenpyoTotalizer1Decimal = "RowDenpyoTotalizer1";
            public const string RowDenpyoTotalizer1String = "RowDenpyoTotalizer2";
            public const string RowDenpyoTotalizer2Decimal = "RowDenpyoTotalizer3";
            public const string RowDenpyoTotalizer2String = "RowDenpyoTotalizer4";
            /// <summary>
            /// Unlike Denpyo, this class has both a RowDenpyoTotal family and a RowDayTotal family.
            /// In Denpyo, the RowDayTotal values carry the slip totals.
            /// </summary>
            public const string RowDayTotal1Decimal = "RowDayTotal1";
            public const string RowDayTotal1String = "RowDayTotal2";
            public const string RowDayTotal2Decimal = "RowDayTotal3";
            public const string RowDayTotal2String = "RowDayTotal4";
            public const string RowDayTotalizer1Decimal = "RowDayTotalizer1";
            public const string RowDayTotalizer1String = "RowDayTotalizer2";
            public const string RowDayTotalizer2Decimal = "RowDayTotalizer3";
            public const string RowDayTotalizer2String = "RowDayTotalizer4";
            /// <summary>
            /// RowKikanTotal1Decimal through RowKikanTotal2String give the same four strings as
            /// Denpyo.RowKikanTotal1 to 4.
            /// </summary>
            public const string RowKikanTotal1Decimal = "RowKikanTotal1";
            public const string RowKikanTotal1String = "RowKikanTotal2";
            public const string RowKikanTotal2Decimal = "RowKikanTotal3";
            public const string RowKikanTotal2String = "RowKikanTotal4";
            public const string RowKikanTotalizer1Decimal = "RowKikanTotalizer1";
            public const string RowKikanTotalizer1String = "RowKikanTotalizer2";
            public const string RowKikanTotalizer2Decimal = "RowKikanTotalizer3";
            public const string RowKikanTotalizer2String = "RowKikanTotalizer4";

            public const string RowUchiwake = "RowUchiwake";
        }

        /// <summary>
        /// 日計ページ用の行属性
        /// </summary>
        public static class Nikkei
        {
            /// <summary>
            /// These are four plain detail rows with no header row, reusing values that mean other
            /// rows in the Denpyo and Hinmei classes.
            /// </summary>
            public const string RowDefault1 = "RowDefault1";
            public const string RowDefault2 = "RowDefault2";
            public const string RowDefault3 = "RowDefault3";
            public const string RowDefault4 = "RowDefault4";
            /// <summary>
            /// Period totals and their totalizers use the same eight strings as the Kikan rows of
            /// the other two classes.
            /// </summary>
            public const string RowKikanTotal1 = "RowKikanTotal1";
            public const string RowKikanTotal2 = "RowKikanTotal2";
            public const string RowKikanTotal3 = "RowKikanTotal3";
            public const string RowKikanTotal4 = "RowKikanTotal4";
            public const string RowKikanTotalizer1 = "RowKikanTotalizer1";
            public const string RowKikanTotalizer2 = "RowKikanTotalizer2";
            public const string RowKikanTotalizer3 = "RowKikanTotalizer3";
            public const string RowKikanTotalizer4 = "RowKikanTotalizer4";

            public const string RowUchiwake = "RowUchiwake";
        }
    }
}
