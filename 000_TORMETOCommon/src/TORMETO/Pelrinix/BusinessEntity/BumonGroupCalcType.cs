namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 部門グループで絞るときに見る部門です（条件画面のコンボの並び順）。
    /// </summary>
    public enum BumonGroupCalcType
    {
        /// <summary>主担当部門</summary>
        SyuTantoBumon = 0,

        /// <summary>担当部門</summary>
        TantoBumon = 1,
    }
}
