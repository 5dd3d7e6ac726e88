/*
 * Extends the base output-condition dialog with a color settings button and ties it to an
 * OutputCondition object. On load it applies the condition's visibility switches to the output
 * methods and detail options, restores each method's saved file path, and refreshes the header. On
 * OK it copies the chosen output type, detail flags, option and file path back. With no
 * OutputCondition set, load only sets the color button's visibility and OK only sets the
 * document's output type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 帳票の出力条件の画面です。出力条件（OutputCondition）を渡されたら、選べる出力方法と出力する項目をその出力条件のとおりにし、
    /// 前に選んだファイルの場所を出します。色の設定の画面（ColorSettingsDialog）を開くボタンを持ちます。
    /// OK で、選んだ出力方法・選択肢・ファイル・出力する項目を文書ヘッダと出力条件に返します。
    /// </summary>
    public partial class PelrinixSimpleOutputConditionDialog : TormetoOutputConditionDialog
    {
        private readonly Button m_ButtonColor = new Button() { Name = "ButtonColor", Text = "色の設定(&C)...", Size = new Size(96, 23), UseVisualStyleBackColor = true };

        /// <summary>コンストラクタ</summary>
        public PelrinixSimpleOutputConditionDialog()
        {
            this.m_ButtonColor.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            // Places the button 6 pixels to the right of the print settings button, on the same
            // top edge.
            this.m_ButtonColor.Location = new Point(this.ButtonPrintSettings.Right + 6, this.ButtonPrintSettings.Top);
            this.m_ButtonColor.Click += (sender, e) => this.ClickColorButton();
            this.Controls.Add(this.m_ButtonColor);
        }

        /// <summary>カラーとモノクロを選ばせるなら true（false ならいつもモノクロ）</summary>
        public bool ColorMode { get; set; } = true;

        /// <summary>色の設定のボタンをいつも隠すなら true</summary>
        public bool ColorButtonAllwaysHide { get; set; }

        /// <summary>出力条件（選べる出力方法、出力する項目、色。OK のとき、選んだ出力方法の選択肢・ファイルとカラーかを入れます）</summary>
        public OutputConditionEx OutputCondition { get; set; }

        /// <summary>色の設定の画面</summary>
        public PelrinixColorSettingsDialog ColorSettingsDialog { get; set; }

        /// <summary>着色する項目の名前（カンマ区切り、位置が色の設定の添字）</summary>
        public string ColorItemName { get; set; }

        /// <summary>
        /// 開くとき、出力条件のとおりに選べる出力方法・出力する項目・色のボタンを見せ、出力方法ごとに前に選んだファイルを出します。
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Hidden when forced, or when no settings dialog has been set.
            this.m_ButtonColor.Visible = !this.ColorButtonAllwaysHide && this.ColorSettingsDialog != null;
            if (this.OutputCondition != null)
            {
                this.OutputMethodPreviewDialog.Visible = this.OutputCondition.PreviewVisible;
                this.OutputMethodNormalPrint.Visible = this.OutputCondition.PrintVisible;
                this.OutputMethodPdfFile.Visible = this.OutputCondition.PdfVisible;
                this.OutputMethodTextFile.Visible = this.OutputCondition.TextFileVisible;
                this.OutputMethodExcelFile.Visible = this.OutputCondition.ExcelVisible;
                // Reading this property here appends the split-PDF method to the header's list the
                // first time.
                this.OutputMethodSplitPdf.Visible = this.OutputCondition.SplitPdfVisible;
                this.SetOutputDetailVisible("CompanyNameVisible", this.OutputCondition.CompanyNameEnabled);
                this.SetOutputDetailVisible("PageVisible", this.OutputCondition.PageNumEnabled);
                this.SetOutputDetailVisible("PrintDateVisible", this.OutputCondition.OutputDateEnabled);
                this.SetOutputDetailVisible("PrintUserInfoVisible", this.OutputCondition.OutputUserEnabled);
                // Restores only three selections; the company name option gets its visibility but
                // not its selection.
                this.SetOutputDetailSelected("PageVisible", this.OutputCondition.OtherOutputCondition.IsPageNum);
                this.SetOutputDetailSelected("PrintDateVisible", this.OutputCondition.OtherOutputCondition.IsOutputDate);
                this.SetOutputDetailSelected("PrintUserInfoVisible", this.OutputCondition.OtherOutputCondition.IsOutputUser);
                foreach (OutputMethod method in this.OutputHeader.OutputMethods)
                {
                    // A method with no saved path keeps its current path.
                    string path = this.OutputCondition.GetOutputMethodCondition(method.Type).FilePath;
                    if (!string.IsNullOrEmpty(path))
                    {
                        method.FilePath = path;
                    }
                }
                // ファイルの場所を入れても出力先の欄は変わらないので、選んでいる出力方法のファイル名を欄に出し直します
                // （出さないと、空に見える欄のまま前のファイルに出力され、空のファイル名を断れません）。
                this.OutputHeader.UpdateOutputMethods();
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// OK のとき、選んだ出力方法を文書ヘッダの出力先の種類に、選んだ出力方法の選択肢・ファイルと出力する項目を出力条件に入れます。
        /// </summary>
        protected override void RetrieveSelectedOutputMethod()
        {
            base.RetrieveSelectedOutputMethod();
            // Set before the null check, so the output type is stored even when no OutputCondition
            // is given.
            this.DocumentHeader.OutputType = PelrinixOutputControllerBase.ToOutputType(this.SelectedOutputMethodType);
            if (this.OutputCondition == null)
            {
                return;
            }
            this.OutputCondition.OtherOutputCondition.IsPageNum = this.DocumentHeader.PageVisible;
            this.OutputCondition.OtherOutputCondition.IsOutputDate = this.DocumentHeader.PrintDateVisible;
            this.OutputCondition.OtherOutputCondition.IsOutputUser = this.DocumentHeader.PrintUserInfoVisible;
            OutputMethodCondition method = this.OutputCondition.GetOutputMethodCondition(this.SelectedOutputMethodType);
            // Forces the option to 0 when color is off. For example, with ColorMode false and
            // option 1 chosen, 0 is stored, so the condition's ColorMode below becomes false.
            method.OptionSelectedIndex = this.ColorMode ? this.OptionSelectedIndex : 0;
            method.FilePath = this.DocumentHeader.FilePath;
            // Any option other than 0 counts as color.
            this.OutputCondition.ColorMode = method.OptionSelectedIndex != 0;
        }

        /// <summary>色の設定の画面を開きます。</summary>
        protected virtual void ClickColorButton()
        {
            if (this.ColorSettingsDialog == null || this.OutputCondition == null)
            {
                return;
            }
            // Hands over the current condition and item names each time before showing the
            // settings dialog modally. The dialog opens only when both it and the condition are
            // set.
            this.ColorSettingsDialog.OutputCondition = this.OutputCondition;
            this.ColorSettingsDialog.ColorItemName = this.ColorItemName;
            this.ColorSettingsDialog.ShowDialog(this);
        }
    }
}
