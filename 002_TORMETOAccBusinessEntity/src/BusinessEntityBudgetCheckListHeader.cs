namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 予算チェックリストのヘッダー実体の定数です。
    /// </summary>
    public static class BusinessEntityBudgetCheckListHeader
    {
        /// <summary>実体自身の ID を持たない（ヘッダーのキーは BudgetHederId に持つ）ことを表す値です。</summary>
        public const int NoId = BusinessEntityClass.NoId;
    }
}
