using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>集計方法</summary>
    public enum CalcWayForBudgetCalc {

        /// <summary>科目集計</summary>
        Kmk = 0,

        /// <summary>科目部門集計</summary>
        KmkMgr = 1,

        /// <summary>科目事業集計</summary>
        KmkBu = 2,

        /// <summary>科目予算集計</summary>
        KmkBudget = 3,

        /// <summary>科目部門予算集計</summary>
        KmkMgrBudget = 4,

        /// <summary>科目事業予算集計</summary>
        KmkBuBudget = 5,

    }

}
