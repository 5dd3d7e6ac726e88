namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳データ補助科目インターフェース
    /// </summary>
    public interface IJournalKmkAndHojo
    {
        /// <summary>
        /// 科目ID
        /// </summary>
        int KmkId { get; set; }
        /// <summary>
        /// 補助科目ID
        /// </summary>
        int HojoId { get; set; }
        /// <summary>
        /// 小補助科目ID
        /// </summary>
        int ShoId { get; set; }
        /// <summary>
        /// 科目IDマッチ情報
        /// </summary>
        int MatchKmkId { get; set; }        
        /// <summary>
        /// 補助IDマッチ情報
        /// </summary>
        int MatchHojoId { get; set; }
        /// <summary>
        /// 小補助IDマッチ情報
        /// </summary>
        int MatchShoId { get; set; }
    }
}
