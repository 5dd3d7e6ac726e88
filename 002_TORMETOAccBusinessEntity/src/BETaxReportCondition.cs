/*
 * Gathers the inputs for consumption-tax reports: a date range with a journal class at each end, a
 * management/business selection, business IDs and tax-class IDs. The two ID lists start empty
 * rather than null; the other properties start at their type defaults.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 消費税の帳票(経過措置の税区分の仕訳など)を取得する条件
    /// </summary>
    [Serializable]
    public class BETaxReportCondition : BusinessEntityBase
    {
        /// <summary>計算期間の開始日</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>計算期間の終了日</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>開始日の仕訳区分</summary>
        public JournalClass JournalClassFrom { get; set; }

        /// <summary>終了日の仕訳区分</summary>
        public JournalClass JournalClassTo { get; set; }

        /// <summary>会計区分・事業の指定</summary>
        public MgrBuCondition MgrBu { get; set; }

        /// <summary>事業IDの一覧(空のときはすべての事業)</summary>
        public List<int> BuIdList { get; set; } = new List<int>();

        /// <summary>対象の税区分IDの一覧</summary>
        public List<int> TaxList { get; set; } = new List<int>();

        /// <summary>複製(一覧も複製します)</summary>
        public new BETaxReportCondition Clone()
        {
            // Returns the CloneBySerializer result cast to this type.
            return (BETaxReportCondition)base.CloneBySerializer();
        }
    }
}
