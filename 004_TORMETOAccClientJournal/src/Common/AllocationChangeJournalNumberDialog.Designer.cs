namespace TORMETO.Acc.Client.Journal.Common {
    partial class AllocationChangeJournalNumberDialog {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード
        private void InitializeComponent() {
            this.LabeledTextBoxDenpNum = new TORMETO.Controls.TormetoLabeledTextBox();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(57, 42);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(135, 42);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(135, 42);
            // 
            // LabeledTextBoxDenpNum
            // 
            this.LabeledTextBoxDenpNum.AllowTextFlags = TORMETO.Controls.AllowTextFlags.Number;
            this.LabeledTextBoxDenpNum.ClientProcess = null;
            this.LabeledTextBoxDenpNum.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxDenpNum.LabelText = "伝票番号";
            this.LabeledTextBoxDenpNum.LimitLength = 5;
            this.LabeledTextBoxDenpNum.Location = new System.Drawing.Point(9, 9);
            this.LabeledTextBoxDenpNum.MaxLabelLength = 14;
            this.LabeledTextBoxDenpNum.MaxTextLength = 7;
            this.LabeledTextBoxDenpNum.Name = "LabeledTextBoxDenpNum";
            this.LabeledTextBoxDenpNum.Size = new System.Drawing.Size(126, 20);
            this.LabeledTextBoxDenpNum.TabIndex = 1;
            this.LabeledTextBoxDenpNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.LabeledTextBoxDenpNum.Validating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.LabeledTextBoxDenpNum_Validating2);
            // 
            // AllocationChangeJournalNumberDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(219, 98);
            this.Controls.Add(this.LabeledTextBoxDenpNum);
            this.HelpVisible = false;
            this.Name = "AllocationChangeJournalNumberDialog";
            this.Text = "伝票番号の一括変更";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.LabeledTextBoxDenpNum, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private TORMETO.Controls.TormetoLabeledTextBox LabeledTextBoxDenpNum;
    }
}
