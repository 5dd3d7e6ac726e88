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
        /// 表の表示を消します（行、ツリー、件数）。条件が変わって表示が古くなったときに呼びます。
        /// </summary>
        /// <param name="includeFoot">フッタ（合計）の値も消すなら true</param>
        public virtual void ClearView(bool includeFoot)
        {
            this.PelrinixInquiryTable.ViewMain.Rows.Clear();
            this.PelrinixInquiryTable.ViewMain.DataRowCount = 0;
            this.PelrinixInquiryTable.ViewMain.ClearCellValues(includeFoot);
            this.PelrinixInquiryTable.TreeView.Nodes.Clear();
            this.RecordCount.Text = string.Empty;
            this.PelrinixInquiryTable.ViewMain.UpdateView();
        }
    }
}
