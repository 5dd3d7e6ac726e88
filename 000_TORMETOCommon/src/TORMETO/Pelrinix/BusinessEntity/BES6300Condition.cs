/*
 * Holds the payment-detail print options. The constructor clears the two grouping keys and sorts
 * by payment date, and the settlement-date range starts at IntDate.None. All three account kinds
 * are printed by default.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 支払明細表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BES6300Condition : BEPaymentsConditionBase
    {
        /// <summary>
        /// 集計なし、支払日順の条件を作ります。
        /// </summary>
        public BES6300Condition()
        {
            // The base constructor runs before this body, so these assignments replace whatever
            // keys it set.
            this.Key1 = KomokuID.None;
            this.Key2 = KomokuID.None;
            this.Key3 = KomokuID.Shiharaibi;
        }

        /// <summary>対象精算日（開始）</summary>
        public IntDate CalcSeisanDateFrom { get; set; } = IntDate.None;

        /// <summary>対象精算日（終了）</summary>
        public IntDate CalcSeisanDateTo { get; set; } = IntDate.None;

        /// <summary>買掛を出力するなら true</summary>
        public bool IsOutputKaikake { get; set; } = true;

        /// <summary>未払を出力するなら true</summary>
        public bool IsOutputMibarai { get; set; } = true;

        /// <summary>前払を出力するなら true</summary>
        public bool IsOutputMaebarai { get; set; } = true;

        /// <summary>精算日を出力するなら true</summary>
        public bool IsSeisanDate { get; set; }

        /// <summary>複製します。</summary>
        public new BES6300Condition Clone()
        {
            // Casts the base copy to BES6300Condition.
            return (BES6300Condition)base.Clone();
        }
    }
}
