namespace TORMETO.Acc.UIParts.CondSetting
{
    partial class AccRangeJournalNumberSetting
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.Line = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeJournalNumber = new TORMETO.Acc.UIParts.TextBox.AccRangeJournalNumber();
            this.SuspendLayout();
            // 
            // Line
            // 
            this.Line.Dock = System.Windows.Forms.DockStyle.Top;
            this.Line.ForeColor = System.Drawing.Color.Blue;
            this.Line.Location = new System.Drawing.Point(0, 0);
            this.Line.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Line.Name = "Line";
            this.Line.Size = new System.Drawing.Size(274, 20);
            this.Line.TabIndex = 0;
            this.Line.Text = "伝票番号(&N)";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeJournalNumber
            // 
            this.RangeJournalNumber.LabelTextLength = 0;
            this.RangeJournalNumber.Location = new System.Drawing.Point(6, 20);
            this.RangeJournalNumber.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.RangeJournalNumber.Name = "RangeJournalNumber";
            this.RangeJournalNumber.Size = new System.Drawing.Size(105, 20);
            this.RangeJournalNumber.TabIndex = 1;
            // 
            // AccRangeJournalNumberSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.RangeJournalNumber);
            this.Controls.Add(this.Line);
            this.Name = "AccRangeJournalNumberSetting";
            this.Size = new System.Drawing.Size(274, 63);
            this.ResumeLayout(false);

        }

        #endregion

        private TORMETO.Controls.TormetoLabeledLine Line;
        private TORMETO.Acc.UIParts.TextBox.AccRangeJournalNumber RangeJournalNumber;
    }
}
