using System.Windows.Forms;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Common
{
    public abstract partial class PelrinixReportControllerBase<T>
    {
        private TormetoPrintSettingsDialog m_PdfSettingsDialog;

        /// <summary>PDF の印刷設定の画面（印刷設定の画面と同じ設定を PDF に使います）</summary>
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

        /// <summary>
        /// 親の画面を指定して、選んでいる印刷条件で画面表示の計算をします（計算は画面を止めて行います）。
        /// </summary>
        /// <param name="parent">親の画面</param>
        public void DisplayView(Form parent)
        {
            this.DisplayView();
        }

        /// <summary>電子保存する PDF に付ける情報（摘要は帳票ごとの MakeEDocSummary）を作ります。</summary>
        /// <param name="condition">印刷条件</param>
        protected EDocItemTag CreateEDocItemTag(T condition)
        {
            return new EDocItemTag() { Summary = this.MakeEDocSummary(condition) };
        }

        public partial class OutputWorkerStateBase
        {
            /// <summary>出力するデータがあったなら true</summary>
            public bool IsExistData { get; set; }

            /// <summary>出力の持ち主の画面</summary>
            public Form Owner { get; set; }

            /// <summary>電子保存する PDF に付ける情報</summary>
            public EDocItemTag EDocItemTag { get; set; }
        }
    }
}
