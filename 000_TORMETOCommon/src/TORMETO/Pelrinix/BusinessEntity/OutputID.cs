namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 一括払出明細表の出力の種類（集計項目２の値）です。製品の入出庫明細は製品品目・製品ロット品目、
    /// 資材の入出庫明細は資材品目・資材ロット品目で集計します。
    /// </summary>
    public static class OutputID
    {
        /// <summary>製品の入出庫明細（製品コード順）</summary>
        public const KomokuID SeihinNyushukoMeisaiBySeihinCode = KomokuID.SeihinKomoku;

        /// <summary>製品の入出庫明細（ロット順）</summary>
        public const KomokuID SeihinNyushukoMeisaiByShizaiCode = KomokuID.SeihinLotKomoku;

        /// <summary>資材の入出庫明細（ロット順）</summary>
        public const KomokuID ShizaiNyushukoMeisaiBySeihinCode = KomokuID.ShizaiLotKomoku;

        /// <summary>資材の入出庫明細（資材コード順）</summary>
        public const KomokuID ShizaiNyushukoMeisaiByShizaiCode = KomokuID.ShizaiKomoku;
    }
}
