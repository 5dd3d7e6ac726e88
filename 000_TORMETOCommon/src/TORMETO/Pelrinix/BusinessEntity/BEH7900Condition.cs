/*
 * Carries the print settings for the journal summary: the date range and the department group used
 * when Key1 selects groups.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕訳集計表（売上・入金）の印刷条件です。キー１は全社合計・部門グループ・担当部門・主担当部門、範囲１は部門コードの範囲です。
    /// </summary>
    [Serializable]
    public class BEH7900Condition : BEPelrinixConditionBase
    {
        /// <summary>新しい条件は全社合計です。</summary>
        public BEH7900Condition()
        {
            // Key1 starts at KomokuIDNone so a freshly built condition means the company-wide
            // total. The date range stays at its defaults until it is set.
            this.Key1 = KomokuID.KomokuIDNone;
        }

        /// <summary>日付の開始</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>日付の終了</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>部門グループID</summary>
        public int BumonGroupId { get; set; }

        /// <summary>部門グループコード</summary>
        public string BumonGroup { get; set; }
    }
}
