namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 仕訳振替項目インデックス
    /// </summary>
    public enum JournalReceivePatternItemIndex
    {
        /// <summary>
        /// 会社コード
        /// </summary>
        MgrCode,

        /// <summary>
        /// 会社名
        /// </summary>
        MgrName,

        /// <summary>
        /// 振替日
        /// </summary>
        JournalDate,

        /// <summary>
        /// 仕訳番号
        /// </summary>
        JournalNumber,

        /// <summary>
        /// 仕訳区分コード
        /// </summary>
        JournalClass,

        /// <summary>
        /// 借方課税区分
        /// </summary>
        DrTaxCalcMode,

        /// <summary>
        /// 借方部門コード
        /// </summary>
        DrBuCode,

        /// <summary>
        /// 借方部門名
        /// </summary>
        DrBuName,

        /// <summary>
        /// 借方科目コード
        /// </summary>
        DrKmkCode,

        /// <summary>
        /// 借方科目名
        /// </summary>
        DrKmkName,

        /// <summary>
        /// 借方補助科目コード
        /// </summary>
        DrHojoCode,

        /// <summary>
        /// 借方補助科目名
        /// </summary>
        DrHojoName,

        /// <summary>
        /// 借方小分類科目コード
        /// </summary>
        DrShoCode,

        /// <summary>
        /// 借方小分類科目名
        /// </summary>
        DrShoName,

        /// <summary>
        /// 借方消費税マスタ会社コード
        /// </summary>
        DrTaxClassCode,

        /// <summary>
        /// 借方消費税名
        /// </summary>
        DrTaxClassName,

        /// <summary>
        /// 借方金額
        /// </summary>
        DrMoney,

        /// <summary>
        /// 借方消費税額
        /// </summary>
        DrTaxMoney,

        /// <summary>
        /// 貸方課税区分
        /// </summary>
        CrTaxCalcMode,

        /// <summary>
        /// 貸方部門コード
        /// </summary>
        CrBuCode,

        /// <summary>
        /// 貸方部門名
        /// </summary>
        CrBuName,

        /// <summary>
        /// 貸方科目コード
        /// </summary>
        CrKmkCode,

        /// <summary>
        /// 貸方科目名
        /// </summary>
        CrKmkName,

        /// <summary>
        /// 貸方補助科目コード
        /// </summary>
        CrHojoCode,

        /// <summary>
        /// 貸方補助科目名
        /// </summary>
        CrHojoName,

        /// <summary>
        /// 貸方小分類科目コード
        /// </summary>
        CrShoCode,

        /// <summary>
        /// 貸方小分類科目名
        /// </summary>
        CrShoName,

        /// <summary>
        /// 貸方消費税区分コード
        /// </summary>
        CrTaxClassCode,

        /// <summary>
        /// 貸方消費税名
        /// </summary>
        CrTaxClassName,

        /// <summary>
        /// 貸方金額
        /// </summary>
        CrMoney,

        /// <summary>
        /// 貸方消費税額
        /// </summary>
        CrTaxMoney,

        /// <summary>
        /// 摘要
        /// </summary>
        Summary,

        /// <summary>
        /// 番号１
        /// </summary>
        Number1,

        /// <summary>
        /// 番号２
        /// </summary>
        Number2,

        /// <summary>
        /// 単一会計取引区分
        /// </summary>
        InTranType,

        /// <summary>
        /// 入力プログラム区分
        /// </summary>
        InputProgramClass,

        /// <summary>
        /// 内訳入力様式区分
        /// </summary>
        DetailInputStyle,

        /// <summary>
        /// 備考1
        /// </summary>
        Remarks1,

        /// <summary>
        /// 備考2
        /// </summary>
        Remarks2,

        /// <summary>
        /// 配賦パターン
        /// </summary>
        JournalAllocationId,

        /// <summary>
        /// 配賦計算対象期計算書月度（開始）
        /// </summary>
        AllocationBaseCalcPeriodFrom,

        /// <summary>
        /// 配賦計算対象期計算書月度（終了）
        /// </summary>
        AllocationBaseCalcPeriodTo,

        /// <summary>
        /// 配賦計算対象期計算書（開始）
        /// </summary>
        AllocationBaseJournalClassCalcFrom,

        /// <summary>
        /// 配賦計算対象期計算書（終了）
        /// </summary>
        AllocationBaseJournalClassCalcTo,

        /// <summary>
        /// 配賦計算対象資金取引区分
        /// </summary>
        AllocationBaseFundTradeMode,

        /// <summary>
        /// 集計単位
        /// </summary>
        AllocationSplitMode,

        /// <summary>
        /// 配賦基準科目の利用方法
        /// </summary>
        AllocationTempKmkUseMode,

        /// <summary>
        /// 配賦基準科目コード
        /// </summary>
        AllocationBasisCode,

        /// <summary>
        /// 配賦基準科目名
        /// </summary>
        AllocationBasisName,

        /// <summary>
        /// 配賦行区分
        /// </summary>
        AllocationLineType,
    }
}
