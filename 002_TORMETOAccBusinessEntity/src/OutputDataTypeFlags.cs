using System;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 出力データ設定（データ出力条件設定）のフラグ
    /// </summary>
    [Flags]
    public enum OutputDataTypeFlags
    {
        /// <summary>指定なし</summary>
        NoData = 0,
        /// <summary>部門</summary>
        Department = 1,
        /// <summary>勘定科目</summary>
        AccountTitle = 2,
        /// <summary>補助科目</summary>
        SubAccount = 4,
        /// <summary>仕訳</summary>
        Journal = 8,
        /// <summary>期首残高</summary>
        OpeningBalance = 16,
        /// <summary>予算区分</summary>
        BudgetSet = 32,
        /// <summary>予算</summary>
        Budget = 64,
        /// <summary>予算明細（予算と共に保存される）</summary>
        BudgetDetail = 128,
        /// <summary>会社口座</summary>
        CompanyBankAccount = 256,
        /// <summary>振込先</summary>
        TransferDestination = 512
    }
}
