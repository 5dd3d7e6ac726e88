namespace TORMETO.Acc.UIParts.CondSetting
{
    partial class AccCloseAndPaymentDaySetting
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

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.Line = new TORMETO.Controls.TormetoLabeledLine();
            this.LabeledNumericUpDownCloseDay = new TORMETO.Controls.TormetoLabeledNumericUpDown();
            this.LabeledNumericUpDownPaymentDay = new TORMETO.Controls.TormetoLabeledNumericUpDown();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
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
            this.Line.Size = new System.Drawing.Size(203, 20);
            this.Line.TabIndex = 0;
            this.Line.Text = "締日／支払日(&C)";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabeledNumericUpDownCloseDay
            // 
            this.LabeledNumericUpDownCloseDay.Checked = true;
            this.LabeledNumericUpDownCloseDay.CheckVisible = true;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledNumericUpDownCloseDay, true);
            this.LabeledNumericUpDownCloseDay.LabelText = "締日";
            this.LabeledNumericUpDownCloseDay.LimitLength = 2;
            this.LabeledNumericUpDownCloseDay.Location = new System.Drawing.Point(0, 0);
            this.LabeledNumericUpDownCloseDay.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.LabeledNumericUpDownCloseDay.MaxLabelLength = 12;
            this.LabeledNumericUpDownCloseDay.MaxTextLength = 7;
            this.LabeledNumericUpDownCloseDay.Name = "LabeledNumericUpDownCloseDay";
            this.LabeledNumericUpDownCloseDay.Size = new System.Drawing.Size(132, 20);
            this.LabeledNumericUpDownCloseDay.TabIndex = 0;
            this.LabeledNumericUpDownCloseDay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.LabeledNumericUpDownCloseDay.ValueChanged += new System.EventHandler(this.LabeledNumericUpDownCloseDay_ValueChanged);
            this.LabeledNumericUpDownCloseDay.CheckedChanged += new System.EventHandler(this.LabeledNumericUpDownCloseDay_CheckedChanged);
            // 
            // LabeledNumericUpDownPaymentDay
            // 
            this.LabeledNumericUpDownPaymentDay.Checked = true;
            this.LabeledNumericUpDownPaymentDay.CheckVisible = true;
            this.FlowLayoutPanel.SetFlowBreak(this.LabeledNumericUpDownPaymentDay, true);
            this.LabeledNumericUpDownPaymentDay.LabelText = "支払日";
            this.LabeledNumericUpDownPaymentDay.LimitLength = 2;
            this.LabeledNumericUpDownPaymentDay.Location = new System.Drawing.Point(0, 19);
            this.LabeledNumericUpDownPaymentDay.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.LabeledNumericUpDownPaymentDay.MaxLabelLength = 12;
            this.LabeledNumericUpDownPaymentDay.MaxTextLength = 7;
            this.LabeledNumericUpDownPaymentDay.Name = "LabeledNumericUpDownPaymentDay";
            this.LabeledNumericUpDownPaymentDay.Size = new System.Drawing.Size(132, 20);
            this.LabeledNumericUpDownPaymentDay.TabIndex = 1;
            this.LabeledNumericUpDownPaymentDay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.LabeledNumericUpDownPaymentDay.ValueChanged += new System.EventHandler(this.LabeledNumericUpDownPaymentDay_ValueChanged);
            this.LabeledNumericUpDownPaymentDay.CheckedChanged += new System.EventHandler(this.LabeledNumericUpDownPaymentDay_CheckedChanged);
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.LabeledNumericUpDownCloseDay);
            this.FlowLayoutPanel.Controls.Add(this.LabeledNumericUpDownPaymentDay);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(6, 21);
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(132, 39);
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // AccCloseAndPaymentDaySetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FlowLayoutPanel);
            this.Controls.Add(this.Line);
            this.Name = "AccCloseAndPaymentDaySetting";
            this.Size = new System.Drawing.Size(203, 67);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TORMETO.Controls.TormetoLabeledLine Line;
        private TORMETO.Controls.TormetoLabeledNumericUpDown LabeledNumericUpDownCloseDay;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Controls.TormetoLabeledNumericUpDown LabeledNumericUpDownPaymentDay;
    }
}
