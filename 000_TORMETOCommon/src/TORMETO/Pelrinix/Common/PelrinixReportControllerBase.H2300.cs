/*
 * Ties a report to its launch information and to PDF output: per-user settings, the
 * electronic-storage flag of the PDF output method, operation logging, and the choice of output
 * method for form-style reports. SelectFormOutputMethod decides whether the simple output
 * condition dialog is shown and records a cancel in OutputCancel, which callers can read
 * afterward. Several members use new to hide base members of the same name, so which one runs
 * depends on the static type used to call it.
 */
using System.Windows.Forms;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Common
{
    public abstract partial class PelrinixReportControllerBase<T>
    {
        private TormetoPrintSettingsDialog m_PdfSettingsDialog;

        /// <summary>PDF の用紙の設定の画面</summary>
        protected TormetoPrintSettingsDialog PdfSettingsDialog
        {
            get
            {
                // Created on first access and then reused, so settings chosen in it stay for the
                // controller's lifetime.
                if (this.m_PdfSettingsDialog == null)
                {
                    this.m_PdfSettingsDialog = new TormetoPrintSettingsDialog() { Text = "PDFの設定" };
                }
                return this.m_PdfSettingsDialog;
            }
        }

        /// <summary>利用者・プログラムごとの設定の読み書き（この帳票の起動情報のプログラムのもの）</summary>
        public new ConditionDataFile ConditionDataFile
        {
            // A new ConditionDataFile is built on every access from a freshly built ClientInfo;
            // nothing is cached here.
            get { return new ConditionDataFile(this.ClientInfo); }
        }

        /// <summary>PDF を電子保存するなら true（この帳票の出力条件の PDF の「電子保存」）</summary>
        protected new bool PdfEDocIntegration
        {
            // False while no output condition is loaded; otherwise the EDocIntegration flag of the
            // PDF output method's condition.
            get { return this.OutputCondition != null && this.OutputCondition.GetOutputMethodCondition(OutputMethodType.PdfFile).EDocIntegration; }
        }

        /// <summary>帳票の出力をこの帳票の呼出元で操作ログに書きます。</summary>
        /// <param name="methodType">出力方法</param>
        protected new void WriteOpelationLog(OutputMethodType methodType)
        {
            // The entry is written under the caller ID with the Print type and the title plus a
            // fixed suffix as its summary.
            AccOperationLog.Write(this.CallerId, new BEOperationLog
            {
                Type = OperationLogType.Print,
                Summary = this.Title + "を出力",
            });
        }

        /// <summary>印刷条件の画面（帳票が作ったもの）</summary>
        protected new PelrinixReportConditionDialogBase ConditionDialog
        {
            get { return this.m_ConditionDialog; }
        }

        /// <summary>
        /// 出力条件を自分で設定する帳票（出力条件の画面に OutputCondition を渡したもの：見積書などの様式の印刷）では、出力条件の画面を出して
        /// 出力方法（と PDF の保存先など）を選ばせます。選んだ出力方法を type に返します。取り消したら false です。
        /// ほかの帳票では何もせず true です。
        /// </summary>
        /// <param name="parent">親の画面</param>
        /// <param name="type">初めに選んでおく出力方法（選んだ出力方法を返します）</param>
        protected bool SelectFormOutputMethod(Form parent, ref OutputMethodType type)
        {
            PelrinixSimpleOutputConditionDialog dialog = this.OutputConditionDialog as PelrinixSimpleOutputConditionDialog;
            // Reset first so a cancel from an earlier call is not reported again.
            this.OutputCancel = false;
            // A dialog of another type, or a simple dialog without its own OutputCondition, means
            // there is nothing to ask, so the given type is kept and output goes on.
            if (dialog == null || dialog.OutputCondition == null)
            {
                return true;
            }
            dialog.Text = this.Caption;
            dialog.SelectedOutputMethodType = type;
            // On cancel the caller's type is left as it was and OutputCancel is set.
            if (dialog.ShowDialog(parent) != DialogResult.OK)
            {
                this.OutputCancel = true;
                return false;
            }
            type = dialog.SelectedOutputMethodType;
            return true;
        }

        /// <summary>
        /// 選んでいる印刷条件で計算して表示します（親の画面を受け取る呼び方）。
        /// </summary>
        /// <param name="parent">親の画面</param>
        public virtual void DisplayView(Form parent)
        {
            this.DisplayView();
        }

        /// <summary>電子保存する PDF に付ける情報（摘要は MakeEDocSummary）を作ります。</summary>
        /// <param name="condition">印刷条件</param>
        protected EDocItemTag CreateEDocItemTag(T condition)
        {
            return new EDocItemTag() { Summary = this.MakeEDocSummary(condition) };
        }

        public partial class OutputWorkerStateBase
        {
            /// <summary>出力を始めた画面</summary>
            public Form Owner { get; set; }

            /// <summary>電子保存する PDF に付ける情報（電子保存しないときは null）</summary>
            public EDocItemTag EDocItemTag { get; set; }

            /// <summary>出力するデータがあったら true</summary>
            public bool IsExistData { get; set; }
        }
    }
}
