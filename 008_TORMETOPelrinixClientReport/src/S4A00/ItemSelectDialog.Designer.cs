namespace TORMETO.Pelrinix.Client.Report.S4A00
{
    partial class ItemSelectDialog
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
            this.CheckBoxZeiRitsuBetsuUchiwake = new TORMETO.Controls.TormetoCheckBox();
            this.CheckBoxGokei = new TORMETO.Controls.TormetoCheckBox();
            this.tormetoGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // tormetoGroupBox
            // 
            this.tormetoGroupBox.Size = new System.Drawing.Size(228, 356);
            this.tormetoGroupBox.Text = "出力項目(&A)";
            // 
            // pelrinixCheckedListBox1
            // 
            this.pelrinixCheckedListBox1.MaxItemCount = 20;
            this.pelrinixCheckedListBox1.Size = new System.Drawing.Size(204, 324);
            this.pelrinixCheckedListBox1.CheckedChanged += new System.EventHandler<TORMETO.Pelrinix.UIParts.ListBox.PelrinixCheckedEvent>(this.pelrinixCheckedListBox1_CheckedChanged);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(12, 431);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(90, 431);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(168, 431);
            // 
            // CheckBoxZeiRitsuBetsuUchiwake
            // 
            this.CheckBoxZeiRitsuBetsuUchiwake.Location = new System.Drawing.Point(12, 374);
            this.CheckBoxZeiRitsuBetsuUchiwake.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.CheckBoxZeiRitsuBetsuUchiwake.MaxTextLength = 30;
            this.CheckBoxZeiRitsuBetsuUchiwake.Name = "CheckBoxZeiRitsuBetsuUchiwake";
            this.CheckBoxZeiRitsuBetsuUchiwake.Size = new System.Drawing.Size(180, 20);
            this.CheckBoxZeiRitsuBetsuUchiwake.TabIndex = 104;
            this.CheckBoxZeiRitsuBetsuUchiwake.Text = "税率別内訳を出力する(&B)";
            this.CheckBoxZeiRitsuBetsuUchiwake.UseVisualStyleBackColor = true;
            // 
            // CheckBoxGokei
            // 
            this.CheckBoxGokei.Location = new System.Drawing.Point(12, 399);
            this.CheckBoxGokei.MaxTextLength = 30;
            this.CheckBoxGokei.Name = "CheckBoxGokei";
            this.CheckBoxGokei.Size = new System.Drawing.Size(180, 20);
            this.CheckBoxGokei.TabIndex = 105;
            this.CheckBoxGokei.Text = "総合計を出力する(&C)";
            this.CheckBoxGokei.UseVisualStyleBackColor = true;
            // 
            // ItemSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(252, 465);
            this.Controls.Add(this.CheckBoxGokei);
            this.Controls.Add(this.CheckBoxZeiRitsuBetsuUchiwake);
            this.MaxItemCount = 20;
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.Controls.SetChildIndex(this.tormetoGroupBox, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.CheckBoxZeiRitsuBetsuUchiwake, 0);
            this.Controls.SetChildIndex(this.CheckBoxGokei, 0);
            this.tormetoGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private TORMETO.Controls.TormetoCheckBox CheckBoxZeiRitsuBetsuUchiwake;
        private TORMETO.Controls.TormetoCheckBox CheckBoxGokei;
    }
}
