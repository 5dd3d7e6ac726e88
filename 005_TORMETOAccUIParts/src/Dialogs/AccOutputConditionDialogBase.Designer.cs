namespace TORMETO.Acc.UIParts.Dialogs
{
    partial class AccOutputConditionDialogBase
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing&&(components!=null)) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() 
        {
            this.components = new System.ComponentModel.Container();
            this.OutputMethodJournal = new TORMETO.UITools.OutputMethod(this.components);
            this.OutputMethodWord = new TORMETO.UITools.OutputMethod(this.components);
            this.OutputMethodHTML = new TORMETO.UITools.OutputMethod(this.components);
            this.SuspendLayout();
            // 
            // CheckOutputDetails
            // 
            this.CheckOutputDetails.SelectedIndices = new int[0];
            this.CheckOutputDetails.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.CheckOutputDetails.Size = new System.Drawing.Size(446, 40);
            // 
            // ButtonPrintSettings
            // 
            this.ButtonPrintSettings.Location = new System.Drawing.Point(12, 303);
            // 
            // OutputHeader
            // 
            this.OutputHeader.OutputMethods.AddRange(new TORMETO.UITools.OutputMethod[] {
            this.OutputMethodJournal,
            this.OutputMethodWord,
            this.OutputMethodHTML});
            this.OutputHeader.Size = new System.Drawing.Size(446, 88);
            // 
            // OutputMethodTextFile
            // 
            this.OutputMethodTextFile.OptionItems = new string[] {
        "1:カンマ区切り（CSV形式）",
        "2:タブ区切り"};
            // 
            // OutputMethodNormalPrint
            // 
            this.OutputMethodNormalPrint.OptionItems = new string[] {
        "1:白黒",
        "2:カラー"};
            this.OutputMethodNormalPrint.OptionText = "カラーモード";
            // 
            // OutputMethodFormalPrint
            // 
            this.OutputMethodFormalPrint.OptionItems = new string[] {
        "1:白黒",
        "2:カラー"};
            this.OutputMethodFormalPrint.OptionText = "カラーモード";
            // 
            // OutputMethodPreviewDialog
            // 
            this.OutputMethodPreviewDialog.OptionItems = new string[] {
        "1:白黒",
        "2:カラー"};
            this.OutputMethodPreviewDialog.OptionText = "カラーモード";
            // 
            // OutputMethodPdfFile
            // 
            this.OutputMethodPdfFile.OptionItems = new string[] {
        "1:白黒",
        "2:カラー"};
            this.OutputMethodPdfFile.OptionText = "カラーモード";
            // 
            // OutputMethodExcelFile
            // 
            this.OutputMethodExcelFile.FillExtension = false;
            this.OutputMethodExcelFile.OptionText = "ファイルの種類";
            this.OutputMethodExcelFile.PathType = TORMETO.BaseFramework.OutputPathType.File;
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(230, 303);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(308, 303);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(386, 303);
            // 
            // OutputMethodJournal
            // 
            this.OutputMethodJournal.FillExtension = false;
            this.OutputMethodJournal.OptionItems = new string[] {
        "1:白黒",
        "2:カラー"};
            this.OutputMethodJournal.OptionText = "カラーモード";
            this.OutputMethodJournal.Text = "伝票発行";
            this.OutputMethodJournal.Type = TORMETO.BaseFramework.OutputMethodType.JournalSlip;
            this.OutputMethodJournal.Visible = false;
            // 
            // OutputMethodWord
            // 
            this.OutputMethodWord.FillExtension = false;
            this.OutputMethodWord.OptionText = "ファイルの種類";
            this.OutputMethodWord.Text = "Word";
            this.OutputMethodWord.Type = TORMETO.BaseFramework.OutputMethodType.WordFile;
            this.OutputMethodWord.Visible = false;
            // 
            // OutputMethodHTML
            // 
            this.OutputMethodHTML.FillExtension = false;
            this.OutputMethodHTML.Text = "HTML";
            this.OutputMethodHTML.Type = TORMETO.BaseFramework.OutputMethodType.HTML;
            this.OutputMethodHTML.Visible = false;
            // 
            // AccOutputConditionDialogBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(470, 360);
            this.Name = "AccOutputConditionDialogBase";
            this.Text = "印刷等の条件指示";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected TORMETO.UITools.OutputMethod OutputMethodJournal;
        protected TORMETO.UITools.OutputMethod OutputMethodWord;
        protected TORMETO.UITools.OutputMethod OutputMethodHTML;
    }
}
