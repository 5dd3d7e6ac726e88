namespace TORMETO.Pelrinix.Client.Report.S7600
{
    partial class OutputItemSelectDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.ZeiUchiwakeCheckBox = new TORMETO.Controls.TormetoCheckBox();
            this.GokeiCheckBox = new TORMETO.Controls.TormetoCheckBox();
            this.tormetoGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // tormetoGroupBox
            // 
            this.tormetoGroupBox.Size = new System.Drawing.Size(254, 180);
            this.tormetoGroupBox.Text = "出力項目(&A)";
            // 
            // pelrinixCheckedListBox1
            // 
            this.pelrinixCheckedListBox1.MaxItemCount = 8;
            this.pelrinixCheckedListBox1.Size = new System.Drawing.Size(230, 148);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(38, 252);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(116, 252);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(194, 252);
            // 
            // ZeiUchiwakeCheckBox
            // 
            this.ZeiUchiwakeCheckBox.Location = new System.Drawing.Point(12, 200);
            this.ZeiUchiwakeCheckBox.MaxTextLength = 26;
            this.ZeiUchiwakeCheckBox.Name = "ZeiUchiwakeCheckBox";
            this.ZeiUchiwakeCheckBox.Size = new System.Drawing.Size(156, 20);
            this.ZeiUchiwakeCheckBox.TabIndex = 103;
            this.ZeiUchiwakeCheckBox.Text = "税率別内訳を出力する(&B)";
            this.ZeiUchiwakeCheckBox.UseVisualStyleBackColor = true;
            // 
            // GokeiCheckBox
            // 
            this.GokeiCheckBox.Checked = true;
            this.GokeiCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.GokeiCheckBox.Location = new System.Drawing.Point(12, 220);
            this.GokeiCheckBox.MaxTextLength = 22;
            this.GokeiCheckBox.Name = "GokeiCheckBox";
            this.GokeiCheckBox.Size = new System.Drawing.Size(132, 20);
            this.GokeiCheckBox.TabIndex = 104;
            this.GokeiCheckBox.Text = "総合計を出力する(&C)";
            this.GokeiCheckBox.UseVisualStyleBackColor = true;
            // 
            // OutputItemSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(278, 286);
            this.Controls.Add(this.GokeiCheckBox);
            this.Controls.Add(this.ZeiUchiwakeCheckBox);
            this.MaxItemCount = 9;
            this.Name = "OutputItemSelectDialog";
            this.Text = "出力項目の選択";
            this.Controls.SetChildIndex(this.tormetoGroupBox, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ZeiUchiwakeCheckBox, 0);
            this.Controls.SetChildIndex(this.GokeiCheckBox, 0);
            this.tormetoGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TORMETO.Controls.TormetoCheckBox ZeiUchiwakeCheckBox;
        private TORMETO.Controls.TormetoCheckBox GokeiCheckBox;
    }
}
