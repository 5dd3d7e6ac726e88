namespace TORMETO.Acc.UIParts.CodeSet
{
    /// <summary>
    /// コードセッティングタイプ
    /// </summary>
    public enum CodeSetTypeEnum
    {
        /// <summary>
        /// 勘定科目
        /// </summary>
        Kmk = 0,

        /// <summary>
        /// 補助科目
        /// </summary>
        Hojo = 1,

        /// <summary>
        /// 部門
        /// </summary>
        Bu = 2,

        /// <summary>
        /// 課税区分
        /// </summary>
        Tax = 3,

        /// <summary>
        /// 自動仕訳
        /// </summary>
        Auto = 4,

        /// <summary>
        /// 配賦パターン
        /// </summary>
        AllocationPattern = 5,

        /// <summary>
        /// 取引先
        /// </summary>
        BankAccount = 6,

        /// <summary>
        /// 外貨通貨
        /// </summary>
        ForeignCurrency = 7,

        /// <summary>
        /// 連結用部門グループ
        /// </summary>
        BuGroup = 8,

        /// <summary>
        /// 配賦基準
        /// </summary>
        AllocationBasis = 9,

        /// <summary>
        /// キャッシュフロー区分
        /// </summary>
        CashFlowItem = 10,

        /// <summary>
        /// 財務活動区分
        /// </summary>
        FinancingItem = 11,

        /// <summary>会計区分</summary>
        Mgr = 12,

        /// <summary>中科目</summary>
        Cyu = 13,

        /// <summary>小科目</summary>
        Sho = 14,

        /// <summary>種類なし（フォーカスするコードセットがないときなど）</summary>
        None = -1,

        // 呼び出し側が使う別名
        KmkMasterSelect = Kmk,
        HojoMasterSelect = Hojo,
        CyuMasterSelect = Cyu,
        ShoMasterSelect = Sho,
        MG = Mgr,
        H = Mgr,
        MgrCode = Mgr,
        KaikeiKubun = Mgr,
        FixedLabel = Mgr,
        MgrWithFilterByAccSetting = Mgr,
        BuCode = Bu,
        Service = Bu,
        AD = AllocationBasis,
        Szzzb = AllocationBasis,
        AW = AllocationPattern,
        // N810 の名前（別名・別の版の値）
        会計区分 = Mgr,

        // A270 の名前（別名・別の版の値）
        経理管理区分 = Mgr, 部門 = Bu,
    }
}
