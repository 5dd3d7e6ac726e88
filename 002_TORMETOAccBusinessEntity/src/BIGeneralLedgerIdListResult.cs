/*
 * Result of a general-ledger ID lookup. It holds the matched IDs together with the prior balance
 * and the budget carried forward from the previous year.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// MBIGeneralLedgerIdListのビジネス結果クラスです。
    /// </summary>
    [Serializable]
    public class BIGeneralLedgerIdListResult : BusinessResult
    {
        /// <summary>元帳IDのリスト</summary>
        public List<BEGeneralLedgerId> IdList { get; set; }

        /// <summary>前日残高</summary>
        public decimal ZenZan { get; set; }

        /// <summary>年度予算前期繰越</summary>
        public decimal BudgetZenZan { get; set; }

        /// <summary>コンストラクタ</summary>
        public BIGeneralLedgerIdListResult()
        {
            // Starting with an empty list means callers get no entries rather than null when
            // nothing was found.
            IdList = new List<BEGeneralLedgerId>();
        }
    }
}
