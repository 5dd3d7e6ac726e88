namespace TORMETO.Acc.UIParts.CondSetting
{
    partial class AccBalanceAmountSetting
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TORMETO.Controls.TormetoLabeledLine Line;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
		private TORMETO.Controls.TormetoCheckBox CheckBoxIsEffective;
		private TORMETO.Controls.TormetoLabeledMoneyBox MoneyBoxValue;
		private TORMETO.Controls.TormetoLabel LabelYen;
		private TORMETO.Controls.TormetoComboBox ComboBoxRange;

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
			this.Line = new TORMETO.Controls.TormetoLabeledLine();
			this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.CheckBoxIsEffective = new TORMETO.Controls.TormetoCheckBox();
			this.MoneyBoxValue = new TORMETO.Controls.TormetoLabeledMoneyBox();
			this.LabelYen = new TORMETO.Controls.TormetoLabel();
			this.ComboBoxRange = new TORMETO.Controls.TormetoComboBox();
			this.FlowLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// Line
			// 
			this.Line.Dock = System.Windows.Forms.DockStyle.Top;
			this.Line.ForeColor = System.Drawing.Color.Blue;
			this.Line.Location = new System.Drawing.Point(0, 0);
			this.Line.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.Line.Name = "Line";
			this.Line.Size = new System.Drawing.Size(372, 20);
			this.Line.TabIndex = 0;
			this.Line.Text = "自動計算税額と消費税額の差額(&U)";
			this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FlowLayoutPanel
			// 
			this.FlowLayoutPanel.AutoSize = true;
			this.FlowLayoutPanel.Controls.Add(this.CheckBoxIsEffective);
			this.FlowLayoutPanel.Controls.Add(this.MoneyBoxValue);
			this.FlowLayoutPanel.Controls.Add(this.LabelYen);
			this.FlowLayoutPanel.Controls.Add(this.ComboBoxRange);
			this.FlowLayoutPanel.Location = new System.Drawing.Point(6, 20);
			this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.FlowLayoutPanel.Name = "FlowLayoutPanel";
			this.FlowLayoutPanel.Size = new System.Drawing.Size(240, 40);
			this.FlowLayoutPanel.TabIndex = 2;
			// 
			// CheckBoxIsEffective
			// 
			this.CheckBoxIsEffective.Enabled = false;
			this.FlowLayoutPanel.SetFlowBreak(this.CheckBoxIsEffective, true);
			this.CheckBoxIsEffective.Location = new System.Drawing.Point(0, 0);
			this.CheckBoxIsEffective.MaxTextLength = 40;
			this.CheckBoxIsEffective.Name = "CheckBoxIsEffective";
			this.CheckBoxIsEffective.Size = new System.Drawing.Size(240, 20);
			this.CheckBoxIsEffective.TabIndex = 1;
			this.CheckBoxIsEffective.Text = "差額を指定する";
			this.CheckBoxIsEffective.UseVisualStyleBackColor = true;
			this.CheckBoxIsEffective.CheckedChanged += new System.EventHandler(this.CheckBoxIsEffective_CheckedChanged);
			this.CheckBoxIsEffective.EnabledChanged += new System.EventHandler(this.CheckBoxIsEffective_EnabledChanged);
			// 
			// MoneyBoxValue
			// 
			this.MoneyBoxValue.ClientProcess = null;
			this.MoneyBoxValue.Digit = 10;
			this.MoneyBoxValue.Enabled = false;
			this.MoneyBoxValue.LabelText = "基準期間の課税売上高(&K)";
			this.MoneyBoxValue.Location = new System.Drawing.Point(0, 20);
			this.MoneyBoxValue.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.MoneyBoxValue.MaxLabelLength = 0;
			this.MoneyBoxValue.MaxLength = 13;
			this.MoneyBoxValue.MaxLimit = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
			this.MoneyBoxValue.MaxTextLength = 16;
			this.MoneyBoxValue.Money = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.MoneyBoxValue.Name = "MoneyBoxValue";
			this.MoneyBoxValue.Size = new System.Drawing.Size(96, 20);
			this.MoneyBoxValue.TabIndex = 2;
			this.MoneyBoxValue.TextChanged += new System.EventHandler(this.MoneyBoxValue_TextChanged);
			// 
			// LabelYen
			// 
			this.LabelYen.Enabled = false;
			this.LabelYen.Location = new System.Drawing.Point(98, 20);
			this.LabelYen.Margin = new System.Windows.Forms.Padding(3, 1, 5, 0);
			this.LabelYen.MaxTextLength = 3;
			this.LabelYen.Name = "LabelYen";
			this.LabelYen.Size = new System.Drawing.Size(18, 20);
			this.LabelYen.TabIndex = 3;
			this.LabelYen.Text = "円";
			// 
			// ComboBoxRange
			// 
			this.ComboBoxRange.DropDownWidth = 72;
			this.ComboBoxRange.Enabled = false;
			this.ComboBoxRange.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.ComboBoxRange.Items.AddRange(new object[] {
            "以上",
            "未満"});
			this.ComboBoxRange.Location = new System.Drawing.Point(120, 20);
			this.ComboBoxRange.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
			this.ComboBoxRange.MaxTextLength = 12;
			this.ComboBoxRange.Name = "ComboBoxRange";
			this.ComboBoxRange.Size = new System.Drawing.Size(72, 20);
			this.ComboBoxRange.TabIndex = 4;
			// 
			// AccBalanceAmountSetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.FlowLayoutPanel);
			this.Controls.Add(this.Line);
			this.Name = "AccBalanceAmountSetting";
			this.Size = new System.Drawing.Size(372, 62);
			this.FlowLayoutPanel.ResumeLayout(false);
			this.ResumeLayout(false);

        }

		#endregion

    }
}
