namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 期限切れ在庫一覧表（SAB00）のキーの出力項目・レイアウトでの呼び名です（BESAB00Condition.Key1・Key3 と比べます）。
    /// </summary>
    public static class TaxStateType
    {
        /// <summary>ロットNo</summary>
        public const KomokuID Ritate = KomokuID.Lot;
    }
}
