/*
 * Declares string keys for cells, columns, design-file row types and two footer sets prefixed
 * "Key1" and "Gokei", all consts. Column names add "Col" to the cell text and the footer sets add
 * their own prefix. One item such as Zaikosu therefore appears as "Zaikosu", "ColZaikosu",
 * "Key1Zaikosu" and "GokeiZaikosu". Row types mostly pair a plain name with a "_3Line" name.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.SA500
{
    #region 表の名前
    internal static class CellNames
    {
        /// <summary>
        /// Key2Mei holds "Key2MeiCell_KOTEI", the only value with a suffix. Syohinmei holds
        /// "SyohinMei" with a capital M, so member and value differ in case.
        /// </summary>
        internal const string Key2Mei = "Key2MeiCell_KOTEI";
        internal const string Juni = "Juni";
        internal const string Syohinmei = "SyohinMei";
        internal const string Zaikosu = "Zaikosu";
        internal const string HyokaTanka = "HyokaTanka";
        internal const string ZaikoKingaku = "ZaikoKingaku";
        internal const string KoseiRitsuZaikoKingaku = "KoseiRitsuZaikoKingaku";
        internal const string RuikeiKingaku = "RuikeiKingaku";
        internal const string KoseiRitsuRuikeiKingaku = "KoseiRitsuRuikeiKingaku";
        internal const string LocationNo = "LocationNo";
    }
    /// <summary>
    /// Juni and Syohinmei have no column name. Kotei's value is "ColKotei", which has no CellNames
    /// counterpart.
    /// </summary>
    internal static class ColumnNames
    {
        private const string Prefix = "Col";

        internal const string Kotei = "ColKotei";
        internal const string Zaikosu = "ColZaikosu";
        internal const string HyokaTanka = "ColHyokaTanka";
        internal const string ZaikoKingaku = "ColZaikoKingaku";
        internal const string KoseiRitsuZaikoKingaku = "ColKoseiRitsuZaikoKingaku";
        internal const string RuikeiKingaku = "ColRuikeiKingaku";
        internal const string KoseiRitsuRuikeiKingaku = "ColKoseiRitsuRuikeiKingaku";
        internal const string LocationNo = "ColLocationNo";
    }
    #endregion

    #region Excel行の種類
    /// <summary>
    /// RowKey2, RowDefault, RowJunigai and the three total rows each have a "_3Line" twin. The
    /// SyohinMei2, Kikaku and KikakuKataban rows do not.
    /// </summary>
    internal static class DesignFileRowType
    {
        /// <summary>デザインファイルにある、明細行</summary>
        public const string RowKey2 = "RowKey2";
        public const string RowKey2_3Line = "RowKey2_3Line";
        public const string RowDefault = "RowDefault";
        /// <summary>
        /// The member name lacks the Row prefix that its value "RowKikakuKatabanEtc" carries.
        /// </summary>
        public const string KikakuKatabanEtc = "RowKikakuKatabanEtc";

        public const string RowDefault_SyohinMei2 = "RowDefault_SyohinMei2";
        public const string RowSyohinMei2 = "RowSyohinMei2";
        public const string RowDefault_Kikaku = "RowDefault_Kikaku";
        public const string RowKikakuKataban = "RowKikakuKataban";
        public const string RowDefault_3Line = "RowDefault_3Line";

        public const string RowJunigai = "RowJunigai";
        public const string RowJunigai_3Line = "RowJunigai_3Line";

        public const string RowKey2Total = "RowKey2Total";
        public const string RowKey2Total_3Line = "RowKey2Total_3Line";
        public const string RowKey1Total = "RowKey1Total";
        public const string RowKey1Total_3Line = "RowKey1Total_3Line";
        public const string RowSokoTotal = "RowSokoTotal";
        public const string RowSokoTotal_3Line = "RowSokoTotal_3Line";
    }
    #endregion


    #region フッタセルの名前
    // 文字列のままだとミスのいんきょなのでクラスでアプローチ

    /// <summary>商品名コード1行目表示(10文字制限),ワイド形式</summary>
    internal static class Key1CellNames
    {
        private const string Prefix = "Key1";

        /// <summary>
        /// Each value is "Key1" plus the cell text, so Caption becomes "Key1Caption".
        /// </summary>
        internal const string Caption = "Key1Caption";
        internal const string Zaikosu = "Key1Zaikosu";
        internal const string HyokaTanka = "Key1HyokaTanka";
        internal const string ZaikoKingaku = "Key1ZaikoKingaku";
        internal const string KoseiRitsuZaikoKingaku = "Key1KoseiRitsuZaikoKingaku";
        internal const string RuikeiKingaku = "Key1RuikeiKingaku";
        internal const string KoseiRitsuRuikeiKingaku = "Key1KoseiRitsuRuikeiKingaku";
        internal const string LocationNo = "Key1LocationNo";
    }

    /// <summary>商品名コード1行目表示(10文字制限),ワイド形式</summary>
    internal static class GokeiCellNames
    {
        private const string Prefix = "Gokei";

        /// <summary>
        /// ZaikoKikanCaption has no "Gokei" prefix, unlike the rest of this class.
        /// </summary>
        internal const string ZaikoKikanCaption = "ZaikoKikanCaption";
        internal const string Caption = "GokeiCaption";
        internal const string Zaikosu = "GokeiZaikosu";
        internal const string HyokaTanka = "GokeiHyokaTanka";
        internal const string ZaikoKingaku = "GokeiZaikoKingaku";
        internal const string KoseiRitsuZaikoKingaku = "GokeiKoseiRitsuZaikoKingaku";
        internal const string RuikeiKingaku = "GokeiRuikeiKingaku";
        internal const string KoseiRitsuRuikeiKingaku = "GokeiKoseiRitsuRuikeiKingaku";
        internal const string LocationNo = "GokeiLocationNo";
    }
    #endregion
}
