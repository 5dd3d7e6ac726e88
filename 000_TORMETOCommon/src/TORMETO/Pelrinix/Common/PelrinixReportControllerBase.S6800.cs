using System.Windows.Forms;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Common
{
    public abstract partial class PelrinixReportControllerBase<T>
    {
        private TormetoPrintSettingsDialog m_PdfSettingsDialog;

        /// <summary>画面表示・出力１回分の状態のうち、自分で出力を扱う帳票が使うものです。</summary>
        public partial class OutputWorkerStateBase
        {
            /// <summary>出力を始めた画面</summary>
            public Form Owner { get; set; }

            /// <summary>出力するデータがあったなら true（出力の後で入ります）</summary>
            public bool IsExistData { get; set; }

            /// <summary>PDF を電子保存するときの項目の情報（電子保存しなければ null）</summary>
            public EDocItemTag EDocItemTag { get; set; }
        }

        /// <summary>印刷条件画面（帳票が作って m_ConditionDialog に入れたもの）</summary>
        protected new PelrinixReportConditionDialogBase ConditionDialog
        {
            get { return this.m_ConditionDialog; }
        }

        /// <summary>PDF の設定の画面</summary>
        protected TormetoPrintSettingsDialog PdfSettingsDialog
        {
            get
            {
                if (this.m_PdfSettingsDialog == null)
                {
                    this.m_PdfSettingsDialog = new TormetoPrintSettingsDialog();
                }
                return this.m_PdfSettingsDialog;
            }
        }

        /// <summary>画面表示の計算をします（親の画面を指定する帳票の呼び方です）。</summary>
        /// <param name="parent">親の画面</param>
        public void DisplayView(Form parent)
        {
            this.DisplayView();
        }

        /// <summary>出力条件の画面を出し、OK なら選んだ出力方法で出力します。</summary>
        /// <param name="parent">親の画面</param>
        public virtual void ShowOutputConditionDialog(Form parent)
        {
            if (this.OutputConditionDialog.ShowDialog(parent) == DialogResult.OK)
            {
                this.ShowOutputConditionDialog(parent, this.OutputConditionDialog.SelectedOutputMethodType);
            }
        }

        /// <summary>PDF を電子保存するときの項目の情報（摘要は MakeEDocSummary）を作ります。</summary>
        /// <param name="condition">印刷条件</param>
        protected EDocItemTag CreateEDocItemTag(T condition)
        {
            return new EDocItemTag { Summary = this.MakeEDocSummary(condition) };
        }
    }
}
