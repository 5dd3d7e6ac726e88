/*
 * Returns the cash flow journal check list output: headers, plus details grouped into one inner
 * list per group.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// キャッシュフロー集計表出力ジャーナルの出力処理結果
    /// </summary>
    [System.Serializable]
    public class BICashFlowJournalCheckListJournalResult : BusinessResult
    {
        /// <summary>
        /// 明細情報リスト
        /// </summary>
        public List<List<BECashFlowJournalCheckListDetail>> DetailList { get; set; }

        /// <summary>
        /// ヘッダー情報リスト
        /// </summary>
        public List<BECashFlowJournalCheckListHeader> HeaderList { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BICashFlowJournalCheckListJournalResult()
            : base()
        {
            // The outer list starts empty; each inner detail list is added by the caller.
            this.DetailList = new List<List<BECashFlowJournalCheckListDetail>>();
            // Starts empty, so callers can add headers at once.
            this.HeaderList = new List<BECashFlowJournalCheckListHeader>();
        }
    }
}
