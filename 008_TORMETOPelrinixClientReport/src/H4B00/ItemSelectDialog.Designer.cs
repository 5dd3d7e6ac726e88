namespace TORMETO.Pelrinix.Client.Report.H4B00
{
    partial class ItemSelectDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 金額表示の選択
        /// </summary>
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonZei;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true</param>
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
            this.tormetoGroupBox.Size = new System.Drawing.Size(185, 370);
            this.tormetoGroupBox.Text = "出力項目(&A)";
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(84, 394);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(162, 394);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(240, 394);
            // 
            // MultiRadioButtonZei
            // 
            this.MultiRadioButtonZei.AutoTopMargin = false;
            this.MultiRadioButtonZei.BindingEntity = null;
            this.MultiRadioButtonZei.ClientProcess = null;
            this.MultiRadioButtonZei.FixColumnCount = 1;
            this.MultiRadioButtonZei.GroupBoxVisible = true;
            this.MultiRadioButtonZei.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "税抜", 9, ""));
            this.MultiRadioButtonZei.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "税込", 9, ""));
            this.MultiRadioButtonZei.Location = new System.Drawing.Point(210, 320);
            this.MultiRadioButtonZei.Name = "MultiRadioButtonZei";
            this.MultiRadioButtonZei.Size = new System.Drawing.Size(102, 62);
            this.MultiRadioButtonZei.TabIndex = 3;
            this.MultiRadioButtonZei.TargetProperty = null;
            this.MultiRadioButtonZei.Text = "金額表示(&J)";
            this.MultiRadioButtonZei.XMargin = 8;
            this.MultiRadioButtonZei.YMargin = 6;
            // 
            // ItemSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 428);
            this.Controls.Add(this.MultiRadioButtonZei);
            this.MaxItemCount = 20;
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ItemSelectDialog_FormClosing);
            this.Controls.SetChildIndex(this.MultiRadioButtonZei, 0);
            this.Controls.SetChildIndex(this.tormetoGroupBox, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
