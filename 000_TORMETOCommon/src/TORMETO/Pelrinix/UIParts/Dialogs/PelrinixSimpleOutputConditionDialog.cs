using TORMETO.Pelrinix.ClTools;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 帳票の出力条件の画面です。帳票が渡す出力条件（OutputCondition）に合わせて、出せる出力方法（プレビュー・PDF・
    /// テキスト・Excel）と、選べる出力する項目（会社名・ページ・印刷日・出力者）を見せます。
    /// </summary>
    public class PelrinixSimpleOutputConditionDialog : TormetoOutputConditionDialog
    {
        private OutputConditionEx m_OutputCondition;

        /// <summary>帳票の出力条件（入れると出力方法と出力する項目の見せ方を合わせます）</summary>
        public OutputConditionEx OutputCondition
        {
            get
            {
                return this.m_OutputCondition;
            }
            set
            {
                this.m_OutputCondition = value;
                if (value == null)
                {
                    return;
                }
                this.OutputMethodPreviewDialog.Visible = value.PreviewVisible;
                this.OutputMethodPdfFile.Visible = value.PdfVisible;
                this.TextFileVisible = value.TextFileVisible;
                this.OutputMethodExcelFile.Visible = value.ExcelVisible;
                this.SetOutputDetailVisible("CompanyNameVisible", value.CompanyNameEnabled);
                this.SetOutputDetailVisible("PageVisible", value.PageNumEnabled);
                this.SetOutputDetailVisible("PrintDateVisible", value.OutputDateEnabled);
                this.SetOutputDetailVisible("PrintUserInfoVisible", value.OutputUserEnabled);
            }
        }
    }
}
