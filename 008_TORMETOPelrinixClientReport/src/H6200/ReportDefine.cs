/*
 * Holds the H6200 cell names, a default cell height and the column names, all as strings. Five
 * cells have a Blank-prefixed twin: Nyukinbi, DenpyoNo, TokuisakiCode, NyukinGokei and YubinBango.
 * Column names add Col to a cell stem, so Nyukinbi becomes ColNyukinbi.
 */
namespace TORMETO.Pelrinix.Client.Report.H6200 {
    /// <summary>
    /// セル名定義クラス
    /// </summary>
    internal static class CellNames {

        public const string IsOutput = "IsOutput";
        public const string BlankNyukinbi = "BlankNyukinbi";
        public const string Nyukinbi = "Nyukinbi";
        public const string BlankDenpyoNo = "BlankDenpyoNo";
        public const string DenpyoNo = "DenpyoNo";
        public const string BlankTokuisakiCode = "BlankTokuisakiCode";
        public const string TokuisakiCode = "TokuisakiCode";
        public const string Jyusyo1 = "Jyusyo1";
        public const string Jyusyo2 = "Jyusyo2";
        public const string TokuisakiMei1 = "TokuisakiMei1";
        public const string TokuisakiMei2 = "TokuisakiMei2";
        /// <summary>
        /// The cell stem is TekiyoMei with a capital M, while ColumnNames.Tekiyomei holds
        /// ColTekiyomei.
        /// </summary>
        public const string TekiyoMei = "TekiyoMei";
        public const string BlankNyukinGokei = "BlankNyukinGokei";
        public const string NyukinGokei = "NyukinGokei";
        public const string SyuTantousyaMei = "SyuTantousyaMei";
        public const string KaisyuYoteibi = "KaisyuYoteibi";
        public const string Kingaku = "Kingaku";
        public const string SenpoTantousyaMei = "SenpoTantousyaMei";
        public const string Keisyo = "Keisyo";
        public const string YubinBango = "YubinBango";
        public const string BlankYubinBango = "BlankYubinBango";
        public const string Tel = "Tel";
        public const string Fax = "Fax";
        /// <summary>
        /// The Chokusousaki names come as a numbered pair, like TokuisakiMei1 and TokuisakiMei2.
        /// </summary>
        public const string ChokusousakiMei1 = "ChokusousakiMei1";
        public const string ChokusousakiMei2 = "ChokusousakiMei2";

    }

    /// <summary>
    /// セル高さ規程定義
    /// </summary>
    internal static class CellTextHeight {
        public const float DefCellHeight = 1.0F;
    }


    /// <summary>
    /// 欄間名定義
    /// </summary>
    internal static class ColumnNames {
        /// <summary>
        /// IsOutput has its own column here, ColIsOutput, next to the IsOutput cell.
        /// </summary>
        public const string IsOutput = "ColIsOutput";
        public const string Nyukinbi = "ColNyukinbi";
        public const string DenpyoNo = "ColDenpyoNo";
        public const string TokuisakiCode = "ColTokuisakiCode";

        /// <summary>
        /// Name and address columns use the first of the numbered cells, ColTokuisakiMei1 and
        /// ColJyusyo1. TokuisakiMei2, Jyusyo2 and the Chokusousaki cells have no column.
        /// </summary>
        public const string TokuisakiMei = "ColTokuisakiMei1";
        public const string Tekiyomei = "ColTekiyomei";
        public const string SyuTantousyaMei = "ColSyuTantousyaMei";
        public const string SenpoTantousyaMei = "ColSenpoTantousyaMei";

        public const string Tel = "ColTel";
        public const string YubinBango = "ColYubinBango";
        public const string Jyusyo = "ColJyusyo1";
    }
}
