/*
 * Adds a check to the main form for whether exactly one row of the transaction list is selected.
 */
using TORMETO.Acc.ClTools;
using TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.Client.Journal.AI40
{
    public sealed partial class MainForm : ReportOutputMainFormBase, ICursorOwner
    {
        /// <summary>
        /// 伝票の更新の知らせ（伝票の入力画面から受けたもの）。知らせを処理するまでは、一覧の行を替えても明細を読みません。
        /// この画面は伝票の入力画面を起動しないので、知らせを受けることはありません。
        /// </summary>
        private KickInfoJournal KickInfoJournalNotifyUpdate;

        /// <summary>取引データの一覧で 1 行だけを選んでいるか</summary>
        private bool IsSingleLineSelect
        {
            get
            {
                // The selection must start inside the list and span one row: with 5 rows, Y=4 and
                // Height=1 pass, but Y=5 fails.
                return this.ViewList.DataRowCount > 0
                    && this.ViewList.SelectedArea.Y >= 0
                    && this.ViewList.SelectedArea.Y < this.ViewList.DataRowCount
                    && this.ViewList.SelectedArea.Height == 1;
            }
        }
    }
}
