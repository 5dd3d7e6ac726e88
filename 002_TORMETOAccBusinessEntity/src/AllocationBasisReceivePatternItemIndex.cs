namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 配賦方式用受取書式の送出単位
    /// </summary>
    public enum AllocationBasisReceivePatternItemIndex
    {
        /// <summary>
        /// 配賦方式コード
        /// </summary>
        Code,
        /// <summary>
        /// 配賦方式名
        /// </summary>
        Name,
        /// <summary>
        /// 配賦方式の読み
        /// </summary>
        Kana,
        /// <summary>
        /// 配賦使用区分
        /// </summary>
        AllocationType,
        /// <summary>
        /// 集計科目コード
        /// </summary>
        CalculationKmkCode,
        /// <summary>
        /// 集計科目名
        /// </summary>
        CalculationKmkName,
        /// <summary>
        /// 集計科目補助コード
        /// </summary>
        CalculationHojoCode,
        /// <summary>
        /// 集計科目補助名
        /// </summary>
        CalculationHojoName,
        /// <summary>
        /// 集計科目諸口コード
        /// </summary>
        CalculationShoCode,
        /// <summary>
        /// 集計科目諸口名
        /// </summary>
        CalculationShoName,
        /// <summary>
        /// 配賦計上方式
        /// </summary>
        CalculationType,
        /// <summary>
        /// 配賦計上方式名
        /// </summary>
        CalculationTypeName,
        /// <summary>
        /// 配賦先会計区分コード
        /// </summary>
        AllocationTargetMgrCode,
        /// <summary>
        /// 配賦先会計区分名
        /// </summary>
        AllocationTargetMgrName,
        /// <summary>
        /// 配賦先事業コード
        /// </summary>
        AllocationTargetBuCode,
        /// <summary>
        /// 配賦先事業名
        /// </summary>
        AllocationTargetBuName,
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
        /// <summary>
        /// 配賦率入力時の率
        /// </summary>
        ManualRatio,
        /// <summary>
        /// 科目実績集計時の集計単位
        /// </summary>
        CalculationRatio,
    }
}
