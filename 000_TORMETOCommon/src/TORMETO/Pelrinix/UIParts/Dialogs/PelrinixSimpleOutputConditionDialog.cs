using System;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.ClTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 帳票の出力条件の画面です。出力条件（OutputCondition）を渡されたら、選べる出力方法をその出力条件のとおりにし、前に選んだ
    /// ファイルの場所を出します。OK で、選んだ出力方法・選択肢・ファイルを文書ヘッダと出力条件に返します。
    /// </summary>
    public class PelrinixSimpleOutputConditionDialog : TormetoOutputConditionDialog
    {
        /// <summary>カラーとモノクロを選ばせるなら true（false ならいつもモノクロ）</summary>
        public bool ColorMode { get; set; } = true;

        /// <summary>色の設定のボタンをいつも隠すなら true</summary>
        public bool ColorButtonAllwaysHide { get; set; }

        /// <summary>出力条件（OK のとき、選んだ出力方法の選択肢・ファイルとカラーかを入れます）</summary>
        public OutputConditionEx OutputCondition { get; set; }

        /// <summary>出力条件のとおりに選べる出力方法を決め、出力方法ごとに前に選んだファイルを出します。</summary>
        protected override void OnLoad(EventArgs e)
        {
            if (this.OutputCondition != null)
            {
                this.OutputMethodPreviewDialog.Visible = this.OutputCondition.PreviewVisible;
                this.OutputMethodNormalPrint.Visible = this.OutputCondition.PrintVisible;
                this.OutputMethodPdfFile.Visible = this.OutputCondition.PdfVisible;
                this.OutputMethodTextFile.Visible = this.OutputCondition.TextFileVisible;
                this.OutputMethodExcelFile.Visible = this.OutputCondition.ExcelVisible;
                foreach (OutputMethod method in this.OutputHeader.OutputMethods)
                {
                    string path = this.OutputCondition.GetOutputMethodCondition(method.Type).FilePath;
                    if (!string.IsNullOrEmpty(path))
                    {
                        method.FilePath = path;
                    }
                }
            }
            base.OnLoad(e);
        }

        /// <summary>選んだ出力方法と選択肢・ファイルを文書ヘッダと出力条件に入れます。</summary>
        protected override void RetrieveSelectedOutputMethod()
        {
            base.RetrieveSelectedOutputMethod();
            this.DocumentHeader.OutputType = TORMETO.Pelrinix.Common.PelrinixOutputControllerBase.ToOutputType(this.SelectedOutputMethodType);
            if (this.OutputCondition == null)
            {
                return;
            }
            OutputMethodCondition method = this.OutputCondition.GetOutputMethodCondition(this.SelectedOutputMethodType);
            method.OptionSelectedIndex = this.ColorMode ? this.OptionSelectedIndex : 0;
            method.FilePath = this.DocumentHeader.FilePath;
            this.OutputCondition.ColorMode = method.OptionSelectedIndex != 0;
        }
    }
}
