/*
 * Declares constant string keys for one report and has no methods or state. ItemNames holds the
 * names of title, column and body items. RowType holds row-type names in three nested sets:
 * Denpyo, Hinmei and Nikkei. Every member is a const, so its literal is compiled into each place
 * that uses it, and a changed value only takes effect once that code is rebuilt. At run time only
 * the literal text counts, not the member name, and several differ from their values: RowDayMei
 * holds "RowDefault_Hedar".
 */
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S7600
{
    /// <summary>
    /// Outside the Uchiwake nested classes, each value is the same text as its member name; for
    /// example, Raikan_Mei1 holds "Raikan_Mei1" and Mei2 holds "Mei2".
    /// </summary>
    internal static class ItemNames
    {
        #region Title
        /// <summary>
        /// Four title-area names. SA700 also declares a TitleOther with the same text, but each
        /// namespace has its own ItemNames class, so the two are separate constants.
        /// </summary>
        public const string Title = "Title";
        public const string SubTitle = "SubTitle";
        public const string Key1Title = "Key1Title";
        public const string TitleOther = "TitleOther";
        #endregion

        #region ColumnNames(ExcelItemNames) Body

        /// <summary>
        /// Names for the body columns. Five of them, MenZeiShire, SotoZeiShire, UchiZeiShire,
        /// HiKazeiShire and Gokei, also form the second half of the Uchiwake values further down.
        /// </summary>
        public const string Ku = "Ku";
        public const string DenpyoHeaderCaption = "DenpyoHeaderCaption";
        public const string TotalTitle = "TotalTitle";
        public const string DenpyoMaisu = "DenpyoMaisu";
        public const string Irisu = "Irisu";
        public const string Hakosu = "Hakosu";
        public const string Suryo = "Suryo";
        public const string Tani = "Tani";
        public const string Tanka = "Tanka";
        /// <summary>
        /// The value is lower-case "kingaku", like the member name, unlike the capitalised Tanka or
        /// Tani beside it.
        /// </summary>
        public const string kingaku = "kingaku";
        public const string ZeiRitsu = "ZeiRitsu";
        public const string Syohizei = "Syohizei";
        public const string Biko = "Biko";
        /// <summary>
        /// Correction names: Hosei and UchiZeiHosei, the same two with a KikanGaiGokei suffix, and
        /// HoseiGokei.
        /// </summary>
        public const string Hosei = "Hosei";
        public const string UchiZeiHosei = "UchiZeiHosei";
        public const string HoseiKikanGaiGokei = "HoseiKikanGaiGokei";
        public const string UchiZeiHoseiKikanGaiGokei = "UchiZeiHoseiKikanGaiGokei";
        public const string HoseiGokei = "HoseiGokei";
        /// <summary>
        /// Tax-class column names, each ending in "Shire". The two Cyoseigaku names share their
        /// prefix with the SotoZei or UchiZei entry just before them.
        /// </summary>
        public const string MenZeiShire = "MenZeiShire";
        public const string SotoZeiShire = "SotoZeiShire";
        public const string SotoZeigaku_CyoseigakuFla = "SotoZeigaku_CyoseigakuFla";
        public const string UchiZeiShire = "UchiZeiShire";
        public const string UchiZeigaku_CyoseigakuFla = "UchiZeigaku_CyoseigakuFla";
        public const string HiKazeiShire = "HiKazeiShire";
        public const string Gokei = "Gokei";
        public const string SyohinMei = "SyohinMei";
        public const string SyohinMei2 = "SyohinMei2";
        public const string KikakuKataban = "KikakuKataban";
        #endregion

        #region Body

        /// <summary>
        /// Body item names; DenpyoNo and the five category names below hold their member names as
        /// text.
        /// </summary>
        public const string DenpyoNo = "DenpyoNo";
        /// <summary>
        /// 明細
        /// </summary>
        public const string Raikan_Mei1 = "Raikan_Mei1";
        /// <summary>
        /// 明細2 合計など共通で使用
        /// </summary>
        public const string Mei2 = "Mei2";
        /// <summary>
        /// The five categories Shire, Henpin, Nebiki, ZatsuShire and Syozapi. Each Uchiwake class
        /// below repeats these five member names and starts every value with the matching category
        /// text.
        /// </summary>
        public const string Shire = "Shire";
        public const string Henpin = "Henpin";
        public const string Nebiki = "Nebiki";
        public const string ZatsuShire = "ZatsuShire";
        public const string Syozapi = "Syozapi";

        /// <summary>
        /// 合計
        /// </summary>
        public static class UchiwakeGokei
        {
            /// <summary>
            /// Each value is the category text followed by ItemNames.Gokei, so Henpin plus "Gokei"
            /// gives "HenpinGokei".
            /// </summary>
            public const string Shire = "ShireGokei";
            public const string Henpin = "HenpinGokei";
            public const string Nebiki = "NebikiGokei";
            public const string ZatsuShire = "ZatsuShireGokei";
            public const string Syozapi = "SyozapiGokei";
        }

        /// <summary>
        /// 非課税仕入
        /// </summary>
        public static class UchiwakeHiKazei
        {
            /// <summary>
            /// Each value is the category text followed by ItemNames.HiKazeiShire, so Nebiki gives
            /// "NebikiHiKazeiShire".
            /// </summary>
            public const string Shire = "ShireHiKazeiShire";
            public const string Henpin = "HenpinHiKazeiShire";
            public const string Nebiki = "NebikiHiKazeiShire";
            public const string ZatsuShire = "ZatsuShireHiKazeiShire";
            public const string Syozapi = "SyozapiHiKazeiShire";
        }

        /// <summary>
        /// 免税
        /// </summary>
        public static class UchiwakeMenZei
        {
            /// <summary>
            /// Category text plus ItemNames.MenZeiShire: ZatsuShire gives "ZatsuShireMenZeiShire".
            /// </summary>
            public const string Shire = "ShireMenZeiShire";
            public const string Henpin = "HenpinMenZeiShire";
            public const string Nebiki = "NebikiMenZeiShire";
            public const string ZatsuShire = "ZatsuShireMenZeiShire";
            public const string Syozapi = "SyozapiMenZeiShire";
        }

        /// <summary>
        /// 外税
        /// </summary>
        public static class UchiwakeSotoZei
        {
            /// <summary>
            /// Category text plus ItemNames.SotoZeiShire: Syozapi gives "SyozapiSotoZeiShire".
            /// </summary>
            public const string Shire = "ShireSotoZeiShire";
            public const string Henpin = "HenpinSotoZeiShire";
            public const string Nebiki = "NebikiSotoZeiShire";
            public const string ZatsuShire = "ZatsuShireSotoZeiShire";
            public const string Syozapi = "SyozapiSotoZeiShire";
        }

        /// <summary>
        /// 内税
        /// </summary>
        public static class UchiwakeUchiZei
        {
            /// <summary>
            /// Category text plus ItemNames.UchiZeiShire: Shire gives "ShireUchiZeiShire". Renaming
            /// a category or a tax column without updating these literals would break the pattern
            /// that all five Uchiwake classes follow.
            /// </summary>
            public const string Shire = "ShireUchiZeiShire";
            public const string Henpin = "HenpinUchiZeiShire";
            public const string Nebiki = "NebikiUchiZeiShire";
            public const string ZatsuShire = "ZatsuShireUchiZeiShire";
            public const string Syozapi = "SyozapiUchiZeiShire";
        }
        #endregion
    }

    /// <summary>
    /// Row-type names in three nested sets whose literals overlap. "RowDefault1" is
    /// Denpyo.RowDefault, Hinmei.RowDefaultIppanSyohinDecimal and Nikkei.RowDefault1. "RowDefault2"
    /// is Denpyo.RowDefaultMenZei, Hinmei.RowDefaultIppanSyohinString and Nikkei.RowDefault2. So
    /// what a row string means depends on which nested set supplied it.
    /// </summary>
    internal static class RowType
    {
        /// <summary>
        /// Denpyo rows: a header row, two default rows, day and Kikan totals and totalizers
        /// numbered 1 to 4, and an Uchiwake row.
        /// </summary>
        public static class Denpyo
        {
            /// <summary>
            /// The member is called RowDayMei but holds "RowDefault_Hedar", the same text as
            /// Hinmei.RowDefault_Header.
            /// </summary>
            public const string RowDayMei = "RowDefault_Hedar";

            /// <summary>
            /// RowDefault holds "RowDefault1" and RowDefaultMenZei holds "RowDefault2".
            /// </summary>
            public const string RowDefault = "RowDefault1";
            public const string RowDefaultMenZei = "RowDefault2";

            /// <summary>
            /// Here the number in the member name equals the number in the value: RowDayTotal3
            /// holds "RowDayTotal3". In Hinmei the two differ, and RowDayTotal2String holds
            /// "RowDayTotal4".
            /// </summary>
            public const string RowDayTotal1 = "RowDayTotal1";
            public const string RowDayTotal2 = "RowDayTotal2";
            public const string RowDayTotal3 = "RowDayTotal3";
            public const string RowDayTotal4 = "RowDayTotal4";

            public const string RowDayTotalizer1 = "RowDayTotalizer1";
            public const string RowDayTotalizer2 = "RowDayTotalizer2";
            public const string RowDayTotalizer3 = "RowDayTotalizer3";
            public const string RowDayTotalizer4 = "RowDayTotalizer4";


            /// <summary>
            /// Kikan totals and totalizers use the same four strings as the Nikkei set.
            /// </summary>
            public const string RowKikanTotal1 = "RowKikanTotal1";
            public const string RowKikanTotal2 = "RowKikanTotal2";
            public const string RowKikanTotal3 = "RowKikanTotal3";
            public const string RowKikanTotal4 = "RowKikanTotal4";

            public const string RowKikanTotalizer1 = "RowKikanTotalizer1";
            public const string RowKikanTotalizer2 = "RowKikanTotalizer2";
            public const string RowKikanTotalizer3 = "RowKikanTotalizer3";
            public const string RowKikanTotalizer4 = "RowKikanTotalizer4";

            /// <summary>
            /// RowUchiwake holds the same text in all three nested sets.
            /// </summary>
            public const string RowUchiwake = "RowUchiwake";
        }
        /// <summary>
        /// Decimal and String rows come in pairs that take consecutive numbers in the value,
        /// Decimal odd and String even. For the four item pairs, pair n is RowDefault(2n-1) and
        /// RowDefault(2n). Nebiki is the fourth pair, so its Decimal row is "RowDefault7" and its
        /// String row "RowDefault8". Each total group restarts at 1, so RowDenpyoTotal2Decimal is
        /// "RowDenpyoTotal3" and RowDenpyoTotal2String is "RowDenpyoTotal4".
        /// </summary>
        public static class Hinmei
        {
            public const string RowDefault_Header = "RowDefault_Hedar";

            public const string RowDefaultIppanSyohinDecimal = "RowDefault1";
            public const string RowDefaultIppanSyohinString = "RowDefault2";

            public const string RowDefaultZatsuSyohinDecimal = "RowDefault3";
            public const string RowDefaultZatsuSyohinString = "RowDefault4";
            
            public const string RowDefaultSyozappiDecimal = "RowDefault5";
            public const string RowDefaultSyozappiString = "RowDefault6";

            public const string RowDefaultNebikiDecimal = "RowDefault7";
            public const string RowDefaultNebikiString = "RowDefault8";

            /// <summary>
            /// The Kiji rows sit outside the Decimal/String pairing. They are two single rows,
            /// "RowDefault9" and "RowDefault10", the second carrying Suryo in its member name.
            /// </summary>
            public const string RowDefaultKiji = "RowDefault9";
            public const string RowDefaultKijiSuryo = "RowDefault10";

            /// <summary>
            /// The two Syohizei adjustment rows hold their member names as values instead of a
            /// numbered RowDefault.
            /// </summary>
            public const string RowDefaultSyohizeiCyosei1 = "RowDefaultSyohizeiCyosei1";
            public const string RowDefaultSyohizeiCyosei2 = "RowDefaultSyohizeiCyosei2";


            /// <summary>
            /// Values equal the member names; these two rows have no numbered form.
            /// </summary>
            public const string RowDefault_SyohinMei2 = "RowDefault_SyohinMei2";
            public const string RowDefault_KikakuKataban = "RowDefault_KikakuKataban";
       // 以上一行

            /// <summary>
            /// 数値
            /// </summary>
            public const string RowDenpyoTotal1Decimal = "RowDenpyoTotal1";
            /// <summary>
            /// 文字
            /// </summary>
            public const string RowDenpyoTotal1String = "RowDenpyoTotal2";

            /// <summary>
            /// 数値
            /// </summary>
            public const string RowDenpyoTotal2Decimal = "RowDenpyoTotal3";
            /// <summary>
            /// 文字
            /// </summary>
            public const string RowDenpyoTotal2String = "RowDenpyoTotal4";


            /// <summary>
            /// 数値
            /// </summary>
            public const string RowDenpyoTotalizer1Decimal = "RowDenpyoTotalizer1";
            /// <summary>
            /// 文字
            /// </summary>
            public const string RowDenpyoTotalizer1String = "RowDenpyoTotalizer2";

            /// <summary>
            /// 数値
            /// </summary>
            public const string RowDenpyoTotalizer2Decimal = "RowDenpyoTotalizer3";
            /// <summary>
            /// 文字
            /// </summary>
            public const string RowDenpyoTotalizer2String = "RowDenpyoTotalizer4";



            /// <summary>
            /// 数値
            /// </summary>
            public const string RowDayTotal1Decimal = "RowDayTotal1";
            /// <summary>
            /// 文字
            /// </summary>
            public const string RowDayTotal1String = "RowDayTotal2";

            /// <summary>
            /// 数値
            /// </summary>
            public const string RowDayTotal2Decimal = "RowDayTotal3";
            /// <summary>
            /// 文字
            /// </summary>
            public const string RowDayTotal2String = "RowDayTotal4";



            /// <summary>
            /// 数値
            /// </summary>
            public const string RowDayTotalizer1Decimal = "RowDayTotalizer1";
            /// <summary>
            /// 文字
            /// </summary>
            public const string RowDayTotalizer1String = "RowDayTotalizer2";

            /// <summary>
            /// 数値
            /// </summary>
            public const string RowDayTotalizer2Decimal = "RowDayTotalizer3";
            /// <summary>
            /// 文字
            /// </summary>
            public const string RowDayTotalizer2String = "RowDayTotalizer4";



            /// <summary>
            /// 数値
            /// </summary>
            public const string RowKikanTotal1Decimal = "RowKikanTotal1";
            /// <summary>
            /// 文字
            /// </summary>
            public const string RowKikanTotal1String = "RowKikanTotal2";

            /// <summary>
            /// 数値
            /// </summary>
            public const string RowKikanTotal2Decimal = "RowKikanTotal3";
            /// <summary>
            /// 文字
            /// </summary>
            public const string RowKikanTotal2String = "RowKikanTotal4";



            /// <summary>
            /// 数値
            /// </summary>
            public const string RowKikanTotalizer1Decimal = "RowKikanTotalizer1";
            /// <summary>
            /// 文字
            /// </summary>
            public const string RowKikanTotalizer1String = "RowKikanTotalizer2";

            /// <summary>
            /// 数値
            /// </summary>
            public const string RowKikanTotalizer2Decimal = "RowKikanTotalizer3";
            /// <summary>
            /// 文字
            /// </summary>
            public const string RowKikanTotalizer2String = "RowKikanTotalizer4";


            public const string RowUchiwake = "RowUchiwake";
        }

        /// <summary>
        /// Nikkei has no header or day rows. It has four default rows, four Kikan totals, four
        /// Kikan totalizers and the Uchiwake row, each value equal to its member name.
        /// </summary>
        public static class Nikkei
        {
            public const string RowDefault1 = "RowDefault1";
            public const string RowDefault2 = "RowDefault2";
            public const string RowDefault3 = "RowDefault3";
            public const string RowDefault4 = "RowDefault4";

            public const string RowKikanTotal1 = "RowKikanTotal1";
            public const string RowKikanTotal2 = "RowKikanTotal2";
            public const string RowKikanTotal3 = "RowKikanTotal3";
            public const string RowKikanTotal4 = "RowKikanTotal4";

            /// <summary>
            /// These are the same strings as Denpyo.RowKikanTotalizer1 to 4.
            /// </summary>
            public const string RowKikanTotalizer1 = "RowKikanTotalizer1";
            public const string RowKikanTotalizer2 = "RowKikanTotalizer2";
            public const string RowKikanTotalizer3 = "RowKikanTotalizer3";
            public const string RowKikanTotalizer4 = "RowKikanTotalizer4";

            public const string RowUchiwake = "RowUchiwake";
        }
    }
}
