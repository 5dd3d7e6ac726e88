namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 印刷条件画面のキーの項目の項目IDです（別の版の名前）。
    /// </summary>
    public static class PelrinixCodeKomoku
    {
        /// <summary>部門グループ</summary>
        public const KomokuID Kmk_KubunBumonGroup = KomokuID.BumonGroup;
    }
}
