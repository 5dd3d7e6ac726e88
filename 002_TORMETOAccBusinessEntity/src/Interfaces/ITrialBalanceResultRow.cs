namespace TORMETO.Acc.BusinessEntity.Interfaces
{
    /// <summary>
    /// 試算表の結果の1行
    /// </summary>
    public interface ITrialBalanceResultRow
    {
        /// <summary>表示項目の種類</summary>
        DisplayItemType DisplayItemType { get; }

        /// <summary>主科目ID</summary>
        int KmkId { get; }

        /// <summary>補助科目ID</summary>
        int HojoId { get; }
    }
}
