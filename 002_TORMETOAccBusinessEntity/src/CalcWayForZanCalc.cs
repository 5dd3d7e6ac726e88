using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>集計方法</summary>
    public enum CalcWayForZanCalc {

        /// <summary>科目集計</summary>
        Kmk = 0,

        /// <summary>科目-部門集計</summary>
        KmkMgr = 1,

        /// <summary>科目-事業集計</summary>
        KmkBu = 2,

        /// <summary>科目-日集計</summary>
        KmkDate = 3,

        /// <summary>科目-内税集計</summary>
        KmkTax = 4,

        /// <summary>科目-一致科目集計</summary>
        KmkMatchKmk = 5,

        /// <summary>部門集計</summary>
        Mgr = 6,

        /// <summary>事業集計</summary>
        /// <remarks>消費税科目の事業集計のものは、平成９年度以前用の事業集計</remarks>
        Bu = 7,

        /// <summary>消費税-事業集計</summary>
        BuTax = 8,

        /// <summary>科目-消費税-事業集計</summary>
        KmkBuTax = 9,

        /// <summary>科目-仕訳月別帳集計</summary>
        KmkJournal = 10,

        /// <summary>科目-事業-仕訳月別帳集計</summary>
        KmkBuJournal = 11,

        /// <summary>科目-仕訳月別帳集計(過年度)</summary>
        /// <remarks>
        /// 仕訳月別帳を集計しながら、[過年度]の項目を科目集計する。
        /// 借方の場合は借方合計へ、貸方の場合は貸方合計へと集計した後に
        /// 貸借別で前残より算出して切り替える。
        /// </remarks>
        PastZan = 12,

        /// <summary>科目-消費税-仮受消費税等印指定-事業集計</summary>
        /// <remarks>
        /// 仮受消費税等の印指定した免税事業者の事業集計
        /// </remarks>
        KmkTaxShikin = 13,
        MgrAndBu = Kmk,
        // A280 の名前（別名・別の版の値）
        /// <summary>集計レコードを作り直して集計する</summary>
        CalcRecordRemake = 4000,
    }

}
