using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 収支科目区分
    /// </summary>
    public enum IncomeExpenditureType
    {
        /// <summary>なし</summary>
        None,

        /// <summary>収入科目</summary>
        Income,

        /// <summary>支出科目</summary>
        Expenditure,
        // AI40 の名前（別名・別の版の値）
        Receipt = Income, Payment = Expenditure,
    }
}
