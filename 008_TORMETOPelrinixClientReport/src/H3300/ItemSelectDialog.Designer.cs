namespace TORMETO.Pelrinix.Client.Report.H3300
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
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.MultiRadioButton = new TORMETO.Controls.TormetoMultiRadioButton();
            this.SuspendLayout();
            // 
            // tormetoGroupBox
            // 
            this.tormetoGroupBox.Size = new System.Drawing.Size(175, 250);
            this.tormetoGroupBox.Text = "出力項目(&A)";
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(65, 274);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(143, 274);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(221, 274);
            // 
            // MultiRadioButton
            // 
            this.MultiRadioButton.AutoTextSize = false;
            this.MultiRadioButton.AutoTopMargin = false;
            this.MultiRadioButton.BindingEntity = null;
            this.MultiRadioButton.ClientProcess = null;
            this.MultiRadioButton.GroupBoxVisible = true;
            this.MultiRadioButton.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "税抜", 9, ""));
            this.MultiRadioButton.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "税込", 9, ""));
            this.MultiRadioButton.Location = new System.Drawing.Point(196, 200);
            this.MultiRadioButton.MaxLabelLength = 16;
            this.MultiRadioButton.Name = "MultiRadioButton";
            this.MultiRadioButton.Size = new System.Drawing.Size(100, 62);
            this.MultiRadioButton.TabIndex = 3;
            this.MultiRadioButton.TargetProperty = null;
            this.MultiRadioButton.Text = "金額表示(&J)";
            this.MultiRadioButton.Vertical = true;
            this.MultiRadioButton.XMargin = 12;
            this.MultiRadioButton.YMargin = 6;
            // 
            // ItemSelectDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(305, 308);
            this.Controls.Add(this.MultiRadioButton);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaxItemCount = 13;
            this.Name = "ItemSelectDialog";
            this.Text = "出力項目の選択";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ItemSelectDialog_FormClosing);
            this.Controls.SetChildIndex(this.MultiRadioButton, 0);
            this.Controls.SetChildIndex(this.tormetoGroupBox, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButton;
    }
}
