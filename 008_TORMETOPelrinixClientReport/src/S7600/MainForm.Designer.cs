namespace TORMETO.Pelrinix.Client.Report.S7600
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.MultiRadioButtonChohyo = new TORMETO.Controls.TormetoMultiRadioButton();
            this.LabeledLineSyukeiJoken = new TORMETO.Controls.TormetoLabeledLine();
            this.LabeledDateFrom = new TORMETO.Controls.TormetoLabeledDate();
            this.LabeledDateTo = new TORMETO.Controls.TormetoLabeledDate();
            this.LabeledComboBoxKey1 = new TORMETO.Controls.TormetoLabeledComboBox();
            this.ButtonItemSelect = new TORMETO.Controls.TormetoButton();
            this.ButtonDigits = new TORMETO.Controls.TormetoButton();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseMultiOutputRange
            // 
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(28, 268);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(729, 104);
            // 
            // CheckOutputDetails
            // 
            this.CheckOutputDetails.Location = new System.Drawing.Point(16, 410);
            this.CheckOutputDetails.Size = new System.Drawing.Size(593, 71);
            this.CheckOutputDetails.TabIndex = 2;
            // 
            // OutputHeader
            // 
            this.OutputHeader.Size = new System.Drawing.Size(593, 110);
            // 
            // OutputMethodTextFile
            // 
            this.OutputMethodTextFile.Visible = false;
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.MultiRadioButtonChohyo);
            this.FlowLayoutPanel.Controls.Add(this.LabeledLineSyukeiJoken);
            this.FlowLayoutPanel.Controls.Add(this.LabeledDateFrom);
            this.FlowLayoutPanel.Controls.Add(this.LabeledDateTo);
            this.FlowLayoutPanel.Controls.Add(this.LabeledComboBoxKey1);
            this.FlowLayoutPanel.Controls.Add(this.ButtonItemSelect);
            this.FlowLayoutPanel.Controls.Add(this.ButtonDigits);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(16, 130);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(593, 183);
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // MultiRadioButtonChohyo
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.MultiRadioButtonChohyo, true);
            this.MultiRadioButtonChohyo.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "品名ごと", 12, ""));
            this.MultiRadioButtonChohyo.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("1", "伝票ごと", 12, ""));
            this.MultiRadioButtonChohyo.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("2", "日ごと", 12, ""));
            this.MultiRadioButtonChohyo.LabeledLineVisible = true;
            this.MultiRadioButtonChohyo.Name = "MultiRadioButtonChohyo";
            this.MultiRadioButtonChohyo.Size = new System.Drawing.Size(593, 50);
            this.MultiRadioButtonChohyo.TabIndex = 0;
            this.MultiRadioButtonChohyo.Text = "帳票選択(&C)";
            // 
            // LabeledLineSyukeiJoken
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledLineSyukeiJoken, true);
            this.LabeledLineSyukeiJoken.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineSyukeiJoken.Name = "LabeledLineSyukeiJoken";
            this.LabeledLineSyukeiJoken.Size = new System.Drawing.Size(593, 23);
            this.LabeledLineSyukeiJoken.TabIndex = 1;
            this.LabeledLineSyukeiJoken.Text = "集計条件(&A)";
            // 
            // LabeledDateFrom
            // 
            this.LabeledDateFrom.LabelText = "期間";
            this.LabeledDateFrom.MaxLabelLength = 12;
            this.LabeledDateFrom.Name = "LabeledDateFrom";
            this.LabeledDateFrom.Size = new System.Drawing.Size(265, 23);
            this.LabeledDateFrom.TabIndex = 2;
            // 
            // LabeledDateTo
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledDateTo, true);
            this.LabeledDateTo.LabelText = "～";
            this.LabeledDateTo.MaxLabelLength = 2;
            this.LabeledDateTo.Name = "LabeledDateTo";
            this.LabeledDateTo.Size = new System.Drawing.Size(180, 23);
            this.LabeledDateTo.TabIndex = 3;
            // 
            // LabeledComboBoxKey1
            // 
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledComboBoxKey1, true);
            this.LabeledComboBoxKey1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LabeledComboBoxKey1.LabelText = "集計キー";
            this.LabeledComboBoxKey1.MaxLabelLength = 12;
            this.LabeledComboBoxKey1.Name = "LabeledComboBoxKey1";
            this.LabeledComboBoxKey1.Size = new System.Drawing.Size(300, 23);
            this.LabeledComboBoxKey1.TabIndex = 4;
            // 
            // ButtonItemSelect
            // 
            this.ButtonItemSelect.Name = "ButtonItemSelect";
            this.ButtonItemSelect.Size = new System.Drawing.Size(120, 27);
            this.ButtonItemSelect.TabIndex = 5;
            this.ButtonItemSelect.Text = "項目選択(&I)";
            this.ButtonItemSelect.Click += new System.EventHandler(this.ButtonItemSelect_Click);
            // 
            // ButtonDigits
            // 
            this.ButtonDigits.Name = "ButtonDigits";
            this.ButtonDigits.Size = new System.Drawing.Size(120, 27);
            this.ButtonDigits.TabIndex = 6;
            this.ButtonDigits.Text = "桁数設定(&D)";
            this.ButtonDigits.Click += new System.EventHandler(this.ButtonDigits_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ButtonColorSettingVisible = false;
            this.ButtonOKVisible = false;
            this.ButtonPrintSettingsVisible = false;
            this.ClientSize = new System.Drawing.Size(621, 558);
            this.Controls.Add(this.FlowLayoutPanel);
            this.Name = "MainForm";
            this.OutputRangeVisible = false;
            this.Text = "仕入帳";
            this.TextFileVisible = false;
            this.Controls.SetChildIndex(this.FlowLayoutPanel, 0);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Controls.TormetoMultiRadioButton MultiRadioButtonChohyo;
        private TORMETO.Controls.TormetoLabeledLine LabeledLineSyukeiJoken;
        private TORMETO.Controls.TormetoLabeledDate LabeledDateFrom;
        private TORMETO.Controls.TormetoLabeledDate LabeledDateTo;
        private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxKey1;
        private TORMETO.Controls.TormetoButton ButtonItemSelect;
        private TORMETO.Controls.TormetoButton ButtonDigits;
    }
}
