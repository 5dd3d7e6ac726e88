using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Client.Report.H4400
{
    /// <summary>
    /// 納品書発行の出力項目の選択の画面です（一覧の列は ReportController.GetKomokuColumnList のもの）。
    /// </summary>
    internal class ItemSelectDialog : PelrinixItemSelectDialog
    {
        private readonly ReportController m_Controller;

        /// <summary>
        /// 出力項目の選択の画面を作ります。
        /// </summary>
        /// <param name="controller">帳票制御部</param>
        public ItemSelectDialog(ReportController controller)
        {
            m_Controller = controller;
            this.Text = "出力項目の設定";
        }
    }
}
