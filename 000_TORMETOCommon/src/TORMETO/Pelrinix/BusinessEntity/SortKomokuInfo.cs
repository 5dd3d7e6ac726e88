namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 並べ替え・集計のキーにする項目の項目IDです（別の版の名前）。
    /// </summary>
    public static class SortKomokuInfo
    {
        /// <summary>部門（部門グループでまとめるキー）</summary>
        public const KomokuID Bumon = KomokuID.BumonGroup;
    }
}
