/*
 * Cell names, column names and row types for the H3300 report. The cell set has key and caption
 * cells (Key1Caption and the Key1 and Key2 families) that have no column entries. From Key3 on,
 * every cell has a column counterpart, mostly "Col" plus the stem. Zei and Ritsu map to longer
 * stems.
 */
namespace TORMETO.Pelrinix.Client.Report.H3300
{
    /// <summary>
    /// セルの名前を表現する文字列フィールド定義
    /// </summary>
    internal static class CellNames
    {
        /// <summary>
        /// Key1Caption and the Key1 and Key2 families have no column counterpart in ColumnNames.
        /// </summary>
        public const string Key1Caption = "Key1Caption";
        public const string Key1 = "Key1";
        public const string Key1Mei1 = "Key1Mei1";
        public const string Key1Mei2 = "Key1Mei2";
        public const string Key2 = "Key2";
        public const string Key2Mei1 = "Key2Mei1";
        public const string Key2Mei2 = "Key2Mei2";

        public const string Key3 = "Key3";

        /// <summary>
        /// The money items; Zei, Ritsu and Ararieki map to columns with the same strings as H3200's
        /// Zei, Ritsu and Arari.
        /// </summary>
        public const string JuchuKingaku = "JuchuKingaku";
        public const string JuchuZandaka = "JuchuZandaka";
        public const string Zei = "Zei";
        public const string Genka = "Genka";
        public const string Ararieki = "Ararieki";
        public const string Ritsu = "Ritsu";

        public const string SKomoku1 = "SKomoku1";     //小計１
        public const string SKomoku2 = "SKomoku2";     //小計２
        public const string SKomoku3 = "SKomoku3";     //小計３

        public const string UKomoku1 = "UKomoku1";     //売上項目１
        public const string UKomoku2 = "UKomoku2";     //売上項目２
        public const string UKomoku3 = "UKomoku3";     //売上項目３

        /// <summary>
        /// The count items come last here and last in ColumnNames, and their column values are
        /// "Col" plus the cell stem.
        /// </summary>
        public const string Juchusu = "Juchusu";
        public const string Syukasu = "Syukasu";
        public const string JuchuZansu = "JuchuZansu";
    }

    /// <summary>
    /// 列の名前を表現する文字列フィールド定義
    /// </summary>
    internal static class ColumnNames
    {
        /// <summary>
        /// Private prefix that no value in this class uses; every value writes "Col" out literally.
        /// </summary>
        private const string ColCap = "Col";
        public const string Key3 = "ColKey3";
        public const string JuchuKingaku = "ColJuchuKingaku";
        public const string JuchuZandaka = "ColJuchuZandaka";
        /// <summary>
        /// Zei maps to "ColSyohizei" and Ritsu below to "ColRiekiritsu", not to "ColZei" or
        /// "ColRitsu".
        /// </summary>
        public const string Zei = "ColSyohizei";
        public const string Genka = "ColGenka";
        public const string Ararieki = "ColArarieki";
        public const string Ritsu = "ColRiekiritsu";

        public const string SKomoku1 = "ColSyohinKomoku1";     //小計１
        public const string SKomoku2 = "ColSyohinKomoku2";     //小計２
        public const string SKomoku3 = "ColSyohinKomoku3";     //小計３

        public const string UKomoku1 = "ColUriageKomoku1";     //売上項目１
        public const string UKomoku2 = "ColUriageKomoku2";     //売上項目２
        public const string UKomoku3 = "ColUriageKomoku3";     //売上項目３

        /// <summary>
        /// The same value as H3200's ColumnNames.Suryo.
        /// </summary>
        public const string Juchusu = "ColJuchusu";
        public const string Syukasu = "ColSyukasu";
        public const string JuchuZansu = "ColJuchuZansu";
    }

    /// <summary>
    /// 「行表現タイプ」のタイプ値を表現する文字列フィールド定義
    /// </summary>
    internal static class FormatRowType
    {
        /// <summary>
        /// Nomal holds "Default"; all five values match the FormatRowType classes in H2400 and
        /// H3200.
        /// </summary>
        public const string Nomal = "Default";
        public const string Key2Title = "Key2Title";
        public const string Key2Total = "Key2Total";
        public const string Key1Total = "Key1Total";
        public const string Total = "Total";
    }
}
