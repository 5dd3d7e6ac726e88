namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// All is zero so that a default value means no filtering.
    /// </summary>
    public enum FilterItemType
    {
        /// <summary> 全て </summary>
        All = 0x0,
        /// <summary> 伝票種別 </summary>
        PaperType = 1,
        /// <summary> 予約 </summary>
        Reserve = 2,
    }
}
