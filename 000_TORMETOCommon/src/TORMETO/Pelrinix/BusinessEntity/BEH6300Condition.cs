/*
 * Holds the print conditions for the payments detail report on top of BEPaymentsConditionBase: the
 * key settings, a billing-date range and which of the three account kinds to output.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 入金明細表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BEH6300Condition : BEPaymentsConditionBase
    {
        /// <summary>
        /// 集計なし、入金日順の条件を作ります。
        /// </summary>
        public BEH6300Condition()
        {
            // Besides the keys, the property initializers start all three output flags as true and
            // both billing dates as IntDate.None, so a new condition outputs every account kind
            // with no date limit set.
            this.Key1 = KomokuID.All;
            this.Key2 = KomokuID.All;
            this.Key3 = KomokuID.Nyukinbi;
        }

        /// <summary>対象請求日（開始）</summary>
        public IntDate CalcSeikyuDateFrom { get; set; } = IntDate.None;

        /// <summary>対象請求日（終了）</summary>
        public IntDate CalcSeikyuDateTo { get; set; } = IntDate.None;

        /// <summary>売掛を出力するなら true</summary>
        public bool IsOutputUrikake { get; set; } = true;

        /// <summary>仮受を出力するなら true</summary>
        public bool IsOutputKariuke { get; set; } = true;

        /// <summary>前受を出力するなら true</summary>
        public bool IsOutputMaeuke { get; set; } = true;

        /// <summary>対象請求日を出力するなら true</summary>
        public bool IsSeikyuDate { get; set; }

        /// <summary>複製します。</summary>
        public new BEH6300Condition Clone()
        {
            return (BEH6300Condition)base.Clone();
        }
    }
}
