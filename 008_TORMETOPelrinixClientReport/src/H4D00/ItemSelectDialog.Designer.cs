namespace TORMETO.Pelrinix.Client.Report.H4D00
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
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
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
            this.MultiRadioButtonZei = new TORMETO.Controls.TormetoMultiRadioButton();
            this.SuspendLayout();
            // 
            // tormetoGroupBox
            // 
            this.tormetoGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tormetoGroupBox.Size = new System.Drawing.Size(186, 184);
            this.tormetoGroupBox.Text = "出力項目(&A)";
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(93, 208);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(171, 208);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(249, 208);
            // 
            // MultiRadioButtonZei
            // 
            this.MultiRadioButtonZei.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MultiRadioButtonZei.AutoTopMargin = false;
            this.MultiRadioButtonZei.BindingEntity = null;
            this.MultiRadioButtonZei.ClientProcess = null;
            this.MultiRadioButtonZei.FixColumnCount = 1;
            this.MultiRadioButtonZei.GroupBoxVisible = true;
            this.MultiRadioButtonZei.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "税抜", 8, ""));
            this.MultiRadioButtonZei.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "税込", 8, ""));
            this.MultiRadioButtonZei.Location = new System.Drawing.Point(219, 134);
            this.MultiRadioButtonZei.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.MultiRadioButtonZei.Name = "MultiRadioButtonZei";
            this.MultiRadioButtonZei.Size = new System.Drawing.Size(102, 62);
            this.MultiRadioButtonZei.TabIndex = 1;
            this.MultiRadioButtonZei.TargetProperty = null;
            this.MultiRadioButtonZei.Text = "金額表示(&J)";
            this.MultiRadioButtonZei.XMargin = 8;
            this.MultiRadioButtonZei.YMargin = 6;
            // 
            // ItemSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(333, 242);
            this.Controls.Add(this.MultiRadioButtonZei);
            this.MaxItemCount = 9;
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.Controls.SetChildIndex(this.tormetoGroupBox, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.MultiRadioButtonZei, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonZei;
    }
}
