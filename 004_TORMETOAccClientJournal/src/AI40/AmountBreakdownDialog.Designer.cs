namespace TORMETO.Acc.Client.Journal.AI40
{
    partial class AmountBreakdownDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledTextBoxMoney = new TORMETO.Controls.TormetoLabeledTextBox();
            this.AmountBreakdownView = new TORMETO.Controls.TormetoView();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(322, 196);
            this.ButtonOK.Text = "OK(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(322, 196);
            this.ButtonCancel.TabStop = false;
            this.ButtonCancel.UseMnemonic = false;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(322, 196);
            this.ButtonHelp.TabStop = false;
            this.ButtonHelp.UseMnemonic = false;
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledTextBoxMoney);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.AmountBreakdownView);
            this.tormetoFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(406, 230);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // LabeledTextBoxMoney
            // 
            this.LabeledTextBoxMoney.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabeledTextBoxMoney, true);
            this.LabeledTextBoxMoney.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabeledTextBoxMoney.LabelText = "金額";
            this.LabeledTextBoxMoney.Location = new System.Drawing.Point(12, 12);
            this.LabeledTextBoxMoney.Margin = new System.Windows.Forms.Padding(12, 12, 0, 0);
            this.LabeledTextBoxMoney.Name = "LabeledTextBoxMoney";
            this.LabeledTextBoxMoney.ReadOnly = true;
            this.LabeledTextBoxMoney.Size = new System.Drawing.Size(240, 20);
            this.LabeledTextBoxMoney.TabIndex = 2;
            this.LabeledTextBoxMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.LabeledTextBoxMoney.TextBackColor = System.Drawing.SystemColors.Control;
            // 
            // AmountBreakdownView
            // 
            this.AmountBreakdownView.ContextMenu = null;
            this.AmountBreakdownView.DisabledViewStyle = global::TORMETO.Controls.DisabledViewStyle.InvalidRow;
            this.AmountBreakdownView.HeadContextMenu = null;
            this.AmountBreakdownView.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.AmountBreakdownView.Location = new System.Drawing.Point(12, 31);
            this.AmountBreakdownView.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.AmountBreakdownView.Name = "AmountBreakdownView";
            this.AmountBreakdownView.SelectedMultiArea = new System.Drawing.Rectangle[0];
            this.AmountBreakdownView.Size = new System.Drawing.Size(382, 145);
            this.AmountBreakdownView.TabIndex = 3;
            this.AmountBreakdownView.TabStop = false;
            this.AmountBreakdownView.VScrollAlwaysVisible = true;
            this.AmountBreakdownView.DemandCellData += new TORMETO.Controls.DemandCellDataEventHandler(this.AmountBreakdownView_DemandCellData);
            // 
            // AmountBreakdownDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelVisible = false;
            this.ClientSize = new System.Drawing.Size(406, 230);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.HelpVisible = false;
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.Name = "AmountBreakdownDialog";
            this.OkText = "OK";
            this.StatusBarVisible = false;
            this.Text = "金額の内訳";
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TORMETO.Controls.TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TORMETO.Controls.TormetoLabeledTextBox LabeledTextBoxMoney;
        private TORMETO.Controls.TormetoView AmountBreakdownView;
    }
}
