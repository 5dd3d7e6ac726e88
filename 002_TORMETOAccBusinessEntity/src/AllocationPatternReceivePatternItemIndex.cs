namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 配賦パターン用受取書式の送出単位
    /// </summary>
    public enum AllocationPatternReceivePatternItemIndex
    {
        /// <summary>
        /// 配賦パターンコード
        /// </summary>
        Code,
        /// <summary>
        /// 配賦パターン名
        /// </summary>
        Name,
        /// <summary>
        /// 配賦パターンの読み
        /// </summary>
        Kana,
        /// <summary>
        /// 配賦方式使用有無
        /// </summary>
        UseAllocationBasisMode,
        /// <summary>
        /// 配賦の種類
        /// </summary>
        AllocationSplitMode,
        /// <summary>
        /// 経由科目の使用有無
        /// </summary>
        AllocationTempKmkUseMode,
        /// <summary>
        /// 配賦基準会計区分コード
        /// </summary>
        AllocationBaseMgrCode,
        /// <summary>
        /// 配賦基準会計区分名
        /// </summary>
        AllocationBaseMgrName,
        /// <summary>
        /// 配賦基準事業コード
        /// </summary>
        AllocationBaseBuCode,
        /// <summary>
        /// 配賦基準事業名
        /// </summary>
        AllocationBaseBuName,
        /// <summary>
        /// 配賦基準科目コード
        /// </summary>
        AllocationBaseKmkCode,
        /// <summary>
        /// 配賦基準科目名
        /// </summary>
        AllocationBaseKmkName,
        /// <summary>
        /// 配賦基準補助科目コード
        /// </summary>
        AllocationBaseHojoCode,
        /// <summary>
        /// 配賦基準補助科目名
        /// </summary>
        AllocationBaseHojoName,
        /// <summary>
        /// 配賦基準諸口コード
        /// </summary>
        AllocationBaseShoCode,
        /// <summary>
        /// 配賦基準諸口名
        /// </summary>
        AllocationBaseShoName,
        /// <summary>
        /// 配賦基準税区分コード
        /// </summary>
        AllocationBaseTaxClassCode,
        /// <summary>
        /// 配賦基準税区分名
        /// </summary>
        AllocationBaseTaxClassName,
        /// <summary>
        /// 配賦方式コード
        /// </summary>
        AllocationBasisCode,
        /// <summary>
        /// 配賦方式名
        /// </summary>
        AllocationBasisName,
        /// <summary>
        /// 配賦方式区分
        /// </summary>
        AllocationBasisType,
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
        /// 摘要
        /// </summary>
        Summary,
        /// <summary>
        /// 配賦対象基本科目コード
        /// </summary>
        AllocationTargetBaseKmkCode,
        /// <summary>
        /// 配賦対象基本科目名
        /// </summary>
        AllocationTargetBaseKmkName,
        /// <summary>
        /// 配賦対象基本補助コード
        /// </summary>
        AllocationTargetBaseHojoCode,
        /// <summary>
        /// 配賦対象基本補助名
        /// </summary>
        AllocationTargetBaseHojoName,
        /// <summary>
        /// 配賦対象基本諸口コード
        /// </summary>
        AllocationTargetBaseShoCode,
        /// <summary>
        /// 配賦対象基本諸口名
        /// </summary>
        AllocationTargetBaseShoName,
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
        /// 配賦率
        /// </summary>
        AllocationRatio,
        /// <summary>
        /// 優先科目
        /// </summary>
        PriorKmk,
    }
}
