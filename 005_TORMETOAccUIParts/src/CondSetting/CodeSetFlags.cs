using System;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// マスタ選択コントロールが使用するコードセット情報を指定する
    /// </summary>
    [FlagsAttribute]
    public enum CodeSetFlags
    {
        /// <summary>
        /// 勘定科目フラグ
        /// </summary>
        Kmk = 1,

        /// <summary>
        /// 補助科目フラグ
        /// </summary>
        Hojo = 2,

        /// <summary>
        /// 部門フラグ
        /// </summary>
        Bu = 4,

        /// <summary>
        /// 課税区分フラグ
        /// </summary>
        Tax = 8,

        /// <summary>
        /// 取引先フラグ
        /// </summary>
        BankAccount = 64,

        /// <summary>
        /// 外貨通貨フラグ
        /// </summary>
        ForeignCurrency = 256,

        /// <summary>
        /// 摘要フラグ
        /// </summary>
        Rem = 16,

        /// <summary>
        /// 振替先フラグ
        /// </summary>
        Transfer = 32,

        /// <summary>
        /// 引当金科目フラグ
        /// </summary>
        ReserveKmkName = 128,

        /// <summary>
        /// キャッシュフロー区分
        /// </summary>
        CashFlowItem = 512,

        /// <summary>
        /// 財務活動区分
        /// </summary>
        FinancingItem = 1024,

        /// <summary>
        /// 会計区分フラグ（会計区分・事業と、科目側の補助・小科目のコードセット）
        /// </summary>
        Mgr = 2048,
        // N210 の名前（別名・別の版の値）
        KmkCode = Kmk, BuCode = Bu, MgrCode = Mgr,
    }
}
