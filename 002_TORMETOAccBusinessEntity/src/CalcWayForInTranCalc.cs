using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>集計方法</summary>
    public enum CalcWayForInTranCalc {

        /// <summary>科目集計</summary>
        Kmk = 0,

        /// <summary>科目部門集計</summary>
        KmkMgr = 1,

        /// <summary>科目事業集計</summary>
        KmkBu = 2,

        /// <summary>科目予算集計</summary>
        /// <remarks>日本語の意味が逆に思われるが　全体との関わりを考慮して
        /// 元のまま用いている</remarks>
        KmkInTran = 3,

        /// <summary>科目部門予算集計</summary>
        KmkMgrInTran = 4,

        /// <summary>科目事業予算集計</summary>
        KmkBuInTran = 5,

        /// <summary>科目発生予算集計</summary>
        KmkJournal = 6,

        /// <summary>科目事業発生予算集計</summary>
        KmkBuJournalInTran = 7,

        /// <summary>過年度集計</summary>
        Before1YearJournal = 8,
    }
}
