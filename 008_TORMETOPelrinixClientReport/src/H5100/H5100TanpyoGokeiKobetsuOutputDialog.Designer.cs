namespace TORMETO.Pelrinix.Client.Report.H5100
{
    partial class H5100TanpyoGokeiKobetsuOutputDialog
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoMultiRadioButton1 = new TORMETO.Controls.TormetoMultiRadioButton();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(255, 159);
            this.ButtonOK.Margin = new System.Windows.Forms.Padding(5, 19, 5, 19);
            this.ButtonOK.Size = new System.Drawing.Size(96, 25);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(393, 159);
            this.ButtonCancel.Margin = new System.Windows.Forms.Padding(5, 19, 5, 19);
            this.ButtonCancel.Size = new System.Drawing.Size(96, 25);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(532, 159);
            this.ButtonHelp.Margin = new System.Windows.Forms.Padding(5, 19, 5, 19);
            this.ButtonHelp.Size = new System.Drawing.Size(96, 25);
            // 
            // tormetoMultiRadioButton1
            // 
            this.tormetoMultiRadioButton1.AutoTextSize = false;
            this.tormetoMultiRadioButton1.AutoTopMargin = false;
            this.tormetoMultiRadioButton1.BindingEntity = null;
            this.tormetoMultiRadioButton1.ClientProcess = null;
            this.tormetoMultiRadioButton1.FixColumnCount = 1;
            this.tormetoMultiRadioButton1.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "引き続き個別照会して同じ用紙に印刷します", 45, ""));
            this.tormetoMultiRadioButton1.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "印刷等の出力を行います", 27, ""));
            this.tormetoMultiRadioButton1.LabeledLineVisible = true;
            this.tormetoMultiRadioButton1.Location = new System.Drawing.Point(12, 11);
            this.tormetoMultiRadioButton1.MaxTextLength = 50;
            this.tormetoMultiRadioButton1.Name = "tormetoMultiRadioButton1";
            this.tormetoMultiRadioButton1.Size = new System.Drawing.Size(480, 78);
            this.tormetoMultiRadioButton1.TabIndex = 103;
            this.tormetoMultiRadioButton1.TargetProperty = null;
            this.tormetoMultiRadioButton1.Text = "単票合計版(&A)";
            this.tormetoMultiRadioButton1.XMargin = 6;
            this.tormetoMultiRadioButton1.YMargin = 6;
            this.tormetoMultiRadioButton1.YOffset = 6;
            // 
            // H5100TanpyoGokeiKobetsuOutputDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(508, 189);
            this.Controls.Add(this.tormetoMultiRadioButton1);
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "H5100TanpyoGokeiKobetsuOutputDialog";
            this.Text = "請求書出力条件";
            this.Controls.SetChildIndex(this.tormetoMultiRadioButton1, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TORMETO.Controls.TormetoMultiRadioButton tormetoMultiRadioButton1;
    }
}
