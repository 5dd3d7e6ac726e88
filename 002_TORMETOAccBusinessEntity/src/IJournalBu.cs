namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳データ部門情報インターフェース
    /// </summary>
    public interface IJournalBu
    {
        /// <summary>
        /// 部門ID
        /// </summary>
        int BuId { get; set; }

        /// <summary>
        /// 一致部門ID
        /// </summary>
        int MatchBuId { get; set; }
    }
}
