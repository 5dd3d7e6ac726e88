/*
 * Clears the inquiry table's display: its rows, data row count, cell values, tree nodes and record
 * count label. It can also rebuild the main view first. IsDisplayData reports whether any data
 * rows remain, and the two constants are the status bar messages for a finished or cancelled
 * calculation.
 */
namespace TORMETO.Pelrinix.Common
{
    public partial class PelrinixReportViewFormBase
    {
        /// <summary>計算が終わったときの状態バーのメッセージ</summary>
        protected const string CompletedMessage = "表示が完了しました。";

        /// <summary>計算を取り消したときの状態バーのメッセージ</summary>
        protected const string CanceledMessage = "表示を中止しました。";

        /// <summary>表にデータを表示しているなら true</summary>
        protected bool IsDisplayData()
        {
            return this.PelrinixInquiryTable.ViewMain.DataRowCount > 0;
        }

        /// <summary>
        /// 表の表示を消します（行、フッタの合計、ツリー、件数）。条件が変わって表示が古くなったときに呼びます。
        /// </summary>
        /// <param name="isInitializeView">ビューの情報（表の列）も初期化する場合は true</param>
        public virtual void ClearView(bool isInitializeView)
        {
            if (isInitializeView)
            {
                // Rebuilding runs before ClearRows so that the newly built view is also emptied.
                this.InitializeMainView();
            }
            this.ClearRows();
        }

        /// <summary>表の行、フッタの合計、ツリー、件数を消します（画面の ClearView が加えること、たとえば消込モードの終わりはしません）。</summary>
        private void ClearRows()
        {
            // Rows are cleared and DataRowCount is set to zero, so IsDisplayData returns false
            // afterwards.
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            this.PelrinixInquiryTable.ViewMain.ClearCellValues(true);
            this.PelrinixInquiryTable.TreeView.Nodes.Clear();
            this.RecordCount.Text = string.Empty;
            // Redrawn once, after every part has been cleared.
            this.PelrinixInquiryTable.ViewMain.UpdateView();
        }
    }
}
