/*
 * Names, as strings, the cells and columns of the H5200 report. These are a group-key cell,
 * sixteen data cells, two footer rows that repeat every cell name with 1 or 2 appended, and a
 * separate cell and column set for invoice detail lines. Cell literals end in Cell and column
 * literals start with Col, so most pairs share a stem, such as SeikyubiCell and ColSeikyubi.
 * Callers match on the literal text, so renaming a member stays local, while changing a value
 * changes which design element is found.
 */
namespace TORMETO.Pelrinix.Client.Report.H5200 {
    /// <summary>
    /// セル名定義
    /// </summary>
    internal static class CellNames {

        // セル名接尾辞
        private const string Suffix = "Cell";

        #region グループキーセル

        /// <summary>
        /// Same literal as InvoiceCellNames.Tokuisaki, so both refer to one group-key cell.
        /// </summary>
        internal const string Tokuisaki = "TokuisakiKeyCell";
		#endregion

		#region データキーセル

		/// <summary>
		/// Blank lines split the data cells into five carry-over cells, five tax-rate and sales
		/// cells, and six closing cells. The same three groups, in the same order, repeat in
		/// ColumnNames and in both footer classes.
		/// </summary>
		internal const string Seikyubi = "SeikyubiCell";
        internal const string ZenkaiSeikyugaku = "ZenkaiSeikyugakuCell";
        internal const string NyukinGaku = "NyukinGakuCell";
        internal const string NyukinChoseigaku = "NyukinChoseigakuCell";
        internal const string KurikoshiKingaku = "KurikoshiKingakuCell";

        /// <summary>
        /// Breaks the shared-stem pattern: this cell is ZeiRitsuCell, while ColumnNames.ZeiRitsu is
        /// ColZeiRitsu_KeigenZeiRitsuMark.
        /// </summary>
        internal const string ZeiRitsu = "ZeiRitsuCell";
        internal const string Uriagedaka = "UriagedakaCell";
        internal const string Syohizei = "SyohizeiCell";
        internal const string ZeikomiUriagedaka = "ZeikomiUriagedakaCell";
        internal const string UchiSyohizei = "UchiSyohizeiCell";

        internal const string SeikyuZandaka = "SeikyuZandakaCell";
        internal const string ZandakaChosei = "ZandakaChoseiCell";
        internal const string KaisyuYoteibi = "KaisyuYoteibiCell";
        internal const string KaisyuHoho = "KaisyuHohoCell";
        internal const string DenpyoMaisu = "DenpyoMaisuCell";
        internal const string SyohizeiChoseigaku = "SyohizeiChoseigakuCell";
		#endregion
	}

    /// <summary>
    /// 欄間名定義
    /// </summary>
    internal static class ColumnNames {
        // 欄間名接頭辞
        private const string Prefix = "Col";

        #region グループキー
        /// <summary>
        /// The only column outside the data groups. It pairs with the TokuisakiKeyCell group-key
        /// cell by stem.
        /// </summary>
        internal const string Tokuisaki = "ColTokuisakiKey";
        #endregion

        #region 行データ情報キー
        internal const string Seikyubi = "ColSeikyubi";
        internal const string ZenkaiSeikyugaku = "ColZenkaiSeikyugaku";
        internal const string NyukinGaku = "ColNyukinGaku";
        internal const string NyukinChoseigaku = "ColNyukinChoseigaku";
        internal const string KurikoshiKingaku = "ColKurikoshiKingaku";

        /// <summary>
        /// Also the value of InvoiceColumnNames.ZeiRitsu, so both sets name the same column.
        /// </summary>
        internal const string ZeiRitsu = "ColZeiRitsu_KeigenZeiRitsuMark";
        internal const string Uriagedaka = "ColUriagedaka";
        internal const string Syohizei = "ColSyohizei";
        internal const string ZeikomiUriagedaka = "ColZeikomiUriagedaka";
        internal const string UchiSyohizei = "ColUchiSyohizei";

        internal const string SeikyuZandaka = "ColSeikyuZandaka";
        internal const string ZandakaChosei = "ColZandakaChosei";
        internal const string KaisyuYoteibi = "ColKaisyuYoteibi";
        internal const string KaisyuHoho = "ColKaisyuHoho";
        internal const string DenpyoMaisu = "ColDenpyoMaisu";
        internal const string SyohizeiChoseigaku = "ColSyohizeiChoseigaku";
		#endregion
	}

	/// <summary>
	/// 高さ関連定義
	/// </summary>
	internal static class DefHeight {
        /// <summary>
        /// Both heights are 1F, the same defaults H5100 uses.
        /// </summary>
        internal const float DefCellHeight = 1F;                //明細行高さデフォルト
        internal const float DefFootRowHeight = 1F;				//足明細高さデフォルト
    }

    /// <summary>
    /// 足明細Row1セル名定義
    /// </summary>
    internal static class FootRow1CellNames {
        // 足明細Row1セル名接尾辞
        private const string Suffix = "Cell1";

		/// <summary>
		/// Mirrors CellNames member for member and appends 1 to each literal, so SeikyubiCell
		/// becomes SeikyubiCell1. A cell added to CellNames needs a matching entry here and in
		/// FootRow2CellNames.
		/// </summary>
		internal const string Tokuisaki = "TokuisakiKeyCell1";
        internal const string Seikyubi = "SeikyubiCell1";
        internal const string ZenkaiSeikyugaku = "ZenkaiSeikyugakuCell1";
        internal const string NyukinGaku = "NyukinGakuCell1";
        internal const string NyukinChoseigaku = "NyukinChoseigakuCell1";
        internal const string KurikoshiKingaku = "KurikoshiKingakuCell1";

        internal const string ZeiRitsu = "ZeiRitsuCell1";
        internal const string Uriagedaka = "UriagedakaCell1";
        internal const string Syohizei = "SyohizeiCell1";
        internal const string ZeikomiUriagedaka = "ZeikomiUriagedakaCell1";
        internal const string UchiSyohizei = "UchiSyohizeiCell1";

        internal const string SeikyuZandaka = "SeikyuZandakaCell1";
        internal const string ZandakaChosei = "ZandakaChoseiCell1";
        internal const string KaisyuYoteibi = "KaisyuYoteibiCell1";
        internal const string KaisyuHoho = "KaisyuHohoCell1";
        internal const string DenpyoMaisu = "DenpyoMaisuCell1";
        internal const string SyohizeiChoseigaku = "SyohizeiChoseigakuCell1";
    }

    /// <summary>
    /// 足明細Row2セル名定義
    /// </summary>
    internal static class FootRow2CellNames {
        // 足明細Row2セル名接尾辞
        private const string Suffix = "Cell2";

		/// <summary>
		/// Same seventeen members as FootRow1CellNames, with 2 appended instead, such as
		/// TokuisakiKeyCell2.
		/// </summary>
		internal const string Tokuisaki = "TokuisakiKeyCell2";
        internal const string Seikyubi = "SeikyubiCell2";
        internal const string ZenkaiSeikyugaku = "ZenkaiSeikyugakuCell2";
        internal const string NyukinGaku = "NyukinGakuCell2";
        internal const string NyukinChoseigaku = "NyukinChoseigakuCell2";
        internal const string KurikoshiKingaku = "KurikoshiKingakuCell2";

        internal const string ZeiRitsu = "ZeiRitsuCell2";
        internal const string Uriagedaka = "UriagedakaCell2";
        internal const string Syohizei = "SyohizeiCell2";
        internal const string ZeikomiUriagedaka = "ZeikomiUriagedakaCell2";
        internal const string UchiSyohizei = "UchiSyohizeiCell2";

        internal const string SeikyuZandaka = "SeikyuZandakaCell2";
        internal const string ZandakaChosei = "ZandakaChoseiCell2";
        internal const string KaisyuYoteibi = "KaisyuYoteibiCell2";
        internal const string KaisyuHoho = "KaisyuHohoCell2";
        internal const string DenpyoMaisu = "DenpyoMaisuCell2";
        internal const string SyohizeiChoseigaku = "SyohizeiChoseigakuCell2";
    }

    /// <summary>
    /// 請求明細(Invoice)関連セル名定義
    /// </summary>
    internal static class InvoiceCellNames {
        // セル名接尾辞
        private const string Suffix = "Cell";

		/// <summary>
		/// The invoice member names differ from their values: Suryo resolves to UriageKingakuCell,
		/// Tanka to SyohizeiCell, and Kingaku to KingakuCell. These are the same literals as the
		/// H5100 data cells.
		/// </summary>
		internal const string Tokuisaki = "TokuisakiKeyCell";
        internal const string Hizuke = "HizukeCell";
        internal const string DenpyoNo = "DenpyoNoCell";
        internal const string Hinmei = "TekiyoHinmeiCell";
        internal const string Suryo = "UriageKingakuCell";
        /// <summary>
        /// SyohizeiCell is also the value of CellNames.Syohizei, so Tanka and CellNames.Syohizei
        /// look up the same name.
        /// </summary>
        internal const string Tanka = "SyohizeiCell";
        internal const string Kingaku = "KingakuCell";
        internal const string ZeiRitsu = "ZeiRitsu_KeigenZeiRitsuMarkCell";
    }

    /// <summary>
    /// 請求明細(Invoice)関連欄間名定義
    /// </summary>
    internal static class InvoiceColumnNames {
        // 欄間名接頭辞
        private const string Prefix = "Col";

        /// <summary>
        /// Seven columns carrying the Col prefix on the same stems as InvoiceCellNames. There is no
        /// Tokuisaki column here, so in the invoice sets the group key exists only as a cell.
        /// </summary>
        internal const string Hizuke = "ColHizuke";
        internal const string DenpyoNo = "ColDenpyoNo";
        internal const string Hinmei = "ColTekiyoHinmei";
        internal const string Suryo = "ColUriageKingaku";
        internal const string Tanka = "ColSyohizei";
        internal const string Kingaku = "ColKingaku";
        internal const string ZeiRitsu = "ColZeiRitsu_KeigenZeiRitsuMark";
    }
}
