namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 配賦パターンの経由科目用受け取り書式の送出単位
    /// </summary>
    public enum AllocationTempKmkReceivePatternItemIndex
    {
        /// <summary>
        /// 会計区分コード
        /// </summary>
        MgrCode,
        /// <summary>
        /// 会計区分名
        /// </summary>
        MgrName,
        /// <summary>
        /// 事業コード
        /// </summary>
        BuCode,
        /// <summary>
        /// 事業名
        /// </summary>
        BuName,
        /// <summary>
        /// 資金単位使用フラグ
        /// </summary>
        ShikinFundMode,
        /// <summary>
        /// 配賦元科目コード
        /// </summary>
        AllocationBaseKmkCode,
        /// <summary>
        /// 配賦元科目名
        /// </summary>
        AllocationBaseKmkName,
        /// <summary>
        /// 配賦元補助コード
        /// </summary>
        AllocationBaseHojoCode,
        /// <summary>
        /// 配賦元補助名
        /// </summary>
        AllocationBaseHojoName,
        /// <summary>
        /// 配賦元諸口コード
        /// </summary>
        AllocationBaseShoCode,
        /// <summary>
        /// 配賦元諸口名
        /// </summary>
        AllocationBaseShoName,
        /// <summary>
        /// 配賦先科目コード
        /// </summary>
        AllocationTargetKmkCode,
        /// <summary>
        /// 配賦先科目名
        /// </summary>
        AllocationTargetKmkName,
        /// <summary>
        /// 配賦先補助コード
        /// </summary>
        AllocationTargetHojoCode,
        /// <summary>
        /// 配賦先補助名
        /// </summary>
        AllocationTargetHojoName,
        /// <summary>
        /// 配賦先諸口コード
        /// </summary>
        AllocationTargetShoCode,
        /// <summary>
        /// 配賦先諸口名
        /// </summary>
        AllocationTargetShoName,
    }
}
