using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 帳票作成矢印ダイアログチェックボックスタイプ
    /// </summary>
    public enum OutputSpecifyDialogTypeEnum
    {
        /// <summary>
        /// 部門
        /// </summary>
        BuOutputSpecify,

        /// <summary>
        /// 勘定科目
        /// </summary>
        KmkOutputSpecify,

        /// <summary>
        /// 補助科目
        /// </summary>
        HojoOutputSpecify,

        /// <summary>
        /// 補助科目（指定）
        /// </summary>
        HojoOutputSpecifyOnlyHojo,

        /// <summary>
        /// 取引先
        /// </summary>
        TransferSpecify,

        /// <summary>
        /// 連結用部門グループ
        /// </summary>
        BuGroupSpecify,

        /// <summary>
        /// 摘要
        /// </summary>
        RemOutputSpecify,

        /// <summary>
        /// 自動仕訳
        /// </summary>
        AutoOutputSpecify,

        /// <summary>
        /// 引当金科目
        /// </summary>
        ReserveOutputSpecify,

        /// <summary>
        /// 配賦パターン
        /// </summary>
        AllocationPatternOutputSpecofy,

        /// <summary>
        /// 仕訳エラーメッセージ
        /// </summary>
        JournalErrorMessageOutputSpecify,

        /// <summary>
        /// 外貨通貨
        /// </summary>
        ForeignCurrencyOutputSpecify,

        /// <summary>
        /// キャッシュフロー区分
        /// </summary>
        CashFlowItemOutputSpecify,

        /// <summary>
        /// 財務活動区分
        /// </summary>
        FinancingItemOutputSpecify,

        /// <summary>
        /// 配賦演算項目指定
        /// </summary>
        AllocationCalculatedItemOutputSpecify,

        /// <summary>
        /// 配賦基準
        /// </summary>
        AllocationBasisOutputSpecify,

        /// <summary>
        /// 税区分
        /// </summary>
        TaxClassRefDialog,
    }
}
