namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 出納帳の 1 行の主科目（帳簿の科目）と相手科目です（入出金伝票入力 A230/A240 が主科目の貸借を決めるのに使います）。
    /// </summary>
    public class JournalBookInfo
    {
        /// <summary>主科目ID</summary>
        public int MainKmkId { get; set; }

        /// <summary>主科目の補助科目ID</summary>
        public int MainHojoId { get; set; }

        /// <summary>相手科目ID</summary>
        public int MatchKmkId { get; set; }

        /// <summary>相手科目の補助科目ID</summary>
        public int MatchHojoId { get; set; }

        /// <summary>相手科目の小科目ID</summary>
        public int MatchShoId { get; set; }
    }
}
