/*
 * Print conditions for the journal summary table: a date range, plus a department group given both
 * as an ID and as a code.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕訳集計表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BES7900Condition : BEPelrinixConditionBase
    {
        /// <summary>既定の分類項目は画面の候補の先頭（全社合計）です。</summary>
        public BES7900Condition()
        {
            // Key1 is inherited from the base class and starts here as KomokuID.Null.
            this.Key1 = KomokuID.Null;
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
