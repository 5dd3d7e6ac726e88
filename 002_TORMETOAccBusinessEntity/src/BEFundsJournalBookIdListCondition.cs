/*
 * Gathers the filters for picking funds journal entries by ID. They are a calculation period whose
 * two ends each carry a journal class, optional ranges for input date and slip number,
 * management-class flags, a label setting, a list of businesses, the calculation type, a
 * tax-inclusion flag, and the cash-flow and financing item IDs. BuIdList starts as an empty list,
 * so by its stated rule a fresh condition covers every business.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 資金仕訳帳(キャッシュ・フロー、資金繰り)の対象仕訳のIDを取得する条件
    /// </summary>
    [Serializable]
    public class BEFundsJournalBookIdListCondition : BusinessEntityBase
    {
        /// <summary>計算期間の開始日</summary>
        public IntDate CalcDateFrom { get; set; }

        /// <summary>計算期間の終了日</summary>
        public IntDate CalcDateTo { get; set; }

        /// <summary>開始日の仕訳区分</summary>
        public JournalClass JournalClassFrom { get; set; }

        /// <summary>終了日の仕訳区分</summary>
        public JournalClass JournalClassTo { get; set; }

        /// <summary>入力日の開始(空のときは条件にしません)</summary>
        public IntDate InputDateFrom { get; set; }

        /// <summary>入力日の終了(空のときは条件にしません)</summary>
        public IntDate InputDateTo { get; set; }

        /// <summary>伝票番号の開始(0 のときは条件にしません)</summary>
        public int JournalNumberFrom { get; set; }

        /// <summary>伝票番号の終了(0 のときは条件にしません)</summary>
        public int JournalNumberTo { get; set; }

        /// <summary>管理区分</summary>
        public ManageClassTypeFlags ManageClassType { get; set; }

        /// <summary>付箋の条件</summary>
        public LabelSetting LabelSetting { get; set; }

        /// <summary>事業IDの一覧(空のときはすべての事業)</summary>
        public List<int> BuIdList { get; set; } = new List<int>();

        /// <summary>キャッシュ・フロー計算書の作成方法</summary>
        public CFCalcType CalcType { get; set; }

        /// <summary>税込で集計するかどうか</summary>
        public bool IsInTax { get; set; }

        /// <summary>キャッシュ・フロー項目ID</summary>
        public int CashFlowItemId { get; set; }

        /// <summary>資金繰り項目ID</summary>
        public int FinancingItemId { get; set; }

        /// <summary>複製(一覧も複製します)</summary>
        public new BEFundsJournalBookIdListCondition Clone()
        {
            // Uses CloneBySerializer, like the other list-holding classes here, rather than
            // base.Clone. The result is cast back to this type.
            return (BEFundsJournalBookIdListCondition)base.CloneBySerializer();
        }
    }
}
