/*
 * Names the cells and columns of the H5400 report as plain strings. Data cell literals are the
 * bare stem, such as Genkin, and the matching column adds Col, giving ColGenkin. Only the grouping
 * cell uses the Key2MeiCell_KOTEI form.
 */
namespace TORMETO.Pelrinix.Client.Report.H5400 {
    /// <summary>
    /// セル名定義クラス
    /// </summary>
    internal static class CellNames {

        #region グループキーセル

        public const string Key2Mei = "Key2MeiCell_KOTEI";

        #endregion

        #region データキーセル

        public const string KaisyuYoteibi = "KaisyuYoteibi";
        /// <summary>
        /// TokuisakiKey and KaisyuYoteibi have cells but no entry in ColumnNames.
        /// </summary>
        public const string TokuisakiKey = "TokuisakiKey";
        public const string KurikoshiZandaka = "KurikoshiZandaka";
        public const string Seikyubi = "Seikyubi";
        public const string KaisyuYoteigaku = "KaisyuYoteigaku";

        /// <summary>
        /// Six kinds, each with a column of the same stem below, in the same order.
        /// </summary>
        public const string Genkin = "Genkin";
        public const string Kogite = "Kogite";
        public const string Furikomi = "Furikomi";
        public const string Tegata = "Tegata";
        public const string Sosai = "Sosai";
        public const string Densai = "Densai";

        /// <summary>
        /// These three follow the payment kinds, in the same order as in ColumnNames.
        /// </summary>
        public const string MisyuZandaka = "MisyuZandaka";
        public const string KaisyuSyubetsu = "KaisyuSyubetsu";
        public const string KaisyuHoho = "KaisyuHoho";

        // 工程
        public const string Kotei = "Kotei";
        #endregion
    }

    /// <summary>
    /// 欄間名定義
    /// </summary>
    internal static class ColumnNames {

        /// <summary>
        /// ColKotei pairs with the Kotei cell by stem. The Key2Mei grouping cell has no column of
        /// its own.
        /// </summary>
        public const string Kotei = "ColKotei";               // 工程名
        public const string KurikoshiZandaka = "ColKurikoshiZandaka";       // 繰越残高
        public const string Seikyubi = "ColSeikyubi";            // 請求日
        public const string KaisyuYoteigaku = "ColKaisyuYoteigaku";      // 回収予定額

        public const string Genkin = "ColGenkin";              // 現金
        public const string Kogite = "ColKogite";              // 小切手
        public const string Furikomi = "ColFurikomi";            // 振込
        public const string Tegata = "ColTegata";              // 手形
        public const string Sosai = "ColSosai";               // 相殺
        public const string Densai = "ColDensai";              // 電済

        public const string MisyuZandaka = "ColMisyuZandaka";       // 未収残高
        public const string KaisyuSyubetsu = "ColKaisyuSyubetsu";     // 回収種別
        public const string KaisyuHoho = "ColKaisyuHoho";         // 回収方法
    }
}
