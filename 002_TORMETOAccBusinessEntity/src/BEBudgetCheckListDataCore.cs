using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 予算科目集計一覧 データ格納用
    /// </summary>
    [Serializable]
    internal class BEBudgetCheckListDataCore : BusinessEntityBase
    {
        /// <summary>
        /// 予算データ
        /// </summary>
        public BEBudgetData beBudgetData { get; set; }
        /// <summary>
        /// 金額現状データを持っているか
        /// </summary>
        public Boolean ExistMoney { get; set; }
        /// <summary>
        ///  予定小計データを持っているか
        /// </summary>
        public Boolean ExistMonthResult { get; set; }
    }
}
