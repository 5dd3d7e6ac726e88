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
        Expenditure
    }
}
