namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 在庫の帳票に出すロットです（条件画面の並びと同じ順）。
    /// </summary>
    public enum ZaikoLotOutputType
    {
        /// <summary>登録ロットすべて</summary>
        Subete,
        /// <summary>在庫有りロット</summary>
        ZaikoAri,
        /// <summary>現品有りロット</summary>
        GenpinAri,
        /// <summary>期間内入出荷有りロット</summary>
        NyuSyukaAri,
    }
}
