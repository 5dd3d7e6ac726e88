namespace TORMETO.Acc.UIParts.Dialogs
{
    #region AccLabelDialog.Designer
    /// <summary>
    /// AccLabelDialog.Designer
    /// </summary>
    partial class AccLabelDialog
    {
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

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.LabeledTextBox = new TORMETO.Controls.TormetoLabeledTextBox();
            this.LabelComboBox = new TORMETO.Acc.UIParts.ComboBox.AccLabelComboBox();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.ButtonDelete = new TORMETO.Controls.TormetoButton();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(77, 61);
            this.ButtonOK.TabIndex = 1;
            this.ButtonOK.Text = "登録(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(155, 61);
            this.ButtonCancel.TabIndex = 2;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(233, 61);
            // 
            // LabeledTextBox
            // 
            this.LabeledTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
            this.LabeledTextBox.LabelText = "注意書き(&A)";
            this.LabeledTextBox.LimitLength = 30;
            this.LabeledTextBox.Location = new System.Drawing.Point(0, 19);
            this.LabeledTextBox.MaxLabelLength = 16;
            this.LabeledTextBox.MaxTextLength = 33;
            this.LabeledTextBox.Name = "LabeledTextBox";
            this.LabeledTextBox.Size = new System.Drawing.Size(294, 20);
            this.LabeledTextBox.TabIndex = 1;
            // 
            // LabelComboBox
            // 
            this.LabelComboBox.DropDownWidth = 198;
            this.FlowLayoutPanel.SetFlowBreak(this.LabelComboBox, true);
            this.LabelComboBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LabelComboBox.LabelText = "フセン区分(&L)";
            this.LabelComboBox.Location = new System.Drawing.Point(0, 0);
            this.LabelComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.LabelComboBox.MaxLabelLength = 16;
            this.LabelComboBox.MaxTextLength = 33;
            this.LabelComboBox.Name = "LabelComboBox";
            this.LabelComboBox.SelectedIndex = -1;
            this.LabelComboBox.SelectedLabel = null;
            this.LabelComboBox.Size = new System.Drawing.Size(294, 20);
            this.LabelComboBox.TabIndex = 0;
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.LabelComboBox);
            this.FlowLayoutPanel.Controls.Add(this.LabeledTextBox);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(9, 9);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(294, 39);
            this.FlowLayoutPanel.TabIndex = 0;
            // 
            // ButtonDelete
            // 
            this.ButtonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonDelete.Location = new System.Drawing.Point(233, 61);
            this.ButtonDelete.Margin = new System.Windows.Forms.Padding(3);
            this.ButtonDelete.Name = "ButtonDelete";
            this.ButtonDelete.Size = new System.Drawing.Size(72, 22);
            this.ButtonDelete.TabIndex = 3;
            this.ButtonDelete.Text = "削除(&D)";
            this.ButtonDelete.UseVisualStyleBackColor = true;
            this.ButtonDelete.Click += new System.EventHandler(this.ButtonDelete_Click);
            // 
            // AccLabelDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoStartPosition = false;
            this.ClientSize = new System.Drawing.Size(317, 95);
            this.Controls.Add(this.FlowLayoutPanel);
            this.Controls.Add(this.ButtonDelete);
            this.HelpVisible = false;
            this.Name = "AccLabelDialog";
            this.OkText = "登録";
            this.Opacity = 1D;
            this.StatusBarVisible = false;
            this.Text = "フセン";
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonDelete, 0);
            this.Controls.SetChildIndex(this.FlowLayoutPanel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TORMETO.Acc.UIParts.ComboBox.AccLabelComboBox LabelComboBox;
        private TORMETO.Controls.TormetoLabeledTextBox LabeledTextBox;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Controls.TormetoButton ButtonDelete;
    }
    #endregion AccLabelDialog.Designer
}
