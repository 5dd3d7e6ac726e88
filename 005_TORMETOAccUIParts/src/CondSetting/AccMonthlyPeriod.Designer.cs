namespace TORMETO.Acc.UIParts.CondSetting
{
    partial class AccMonthlyPeriod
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
            this.ComboBox = new TORMETO.Controls.TormetoLabeledComboBox();
            this.FlowLayoutPanel = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.Line = new TORMETO.Controls.TormetoLabeledLine();
            this.FlowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ComboBox
            // 
            this.ComboBox.ClientProcess = null;
            this.ComboBox.DropDownWidth = 102;
            this.ComboBox.Items.AddRange(new object[] {
            "自由設定"});
            this.ComboBox.LabelText = "集計期間(&D)";
            this.ComboBox.Location = new System.Drawing.Point(0, 0);
            this.ComboBox.MaxLabelLength = 0;
            this.ComboBox.MaxTextLength = 17;
            this.ComboBox.Name = "ComboBox";
            this.ComboBox.SelectedIndex = -1;
            this.ComboBox.SelectedItem = null;
            this.ComboBox.SelectedText = "";
            this.ComboBox.SelectedValue = null;
            this.ComboBox.Size = new System.Drawing.Size(102, 20);
            this.ComboBox.TabIndex = 0;
            this.ComboBox.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
            // 
            // FlowLayoutPanel
            // 
            this.FlowLayoutPanel.AutoSize = true;
            this.FlowLayoutPanel.Controls.Add(this.ComboBox);
            this.FlowLayoutPanel.Controls.Add(this.RangeDate);
            this.FlowLayoutPanel.Location = new System.Drawing.Point(6, 21);
            this.FlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.FlowLayoutPanel.Name = "FlowLayoutPanel";
            this.FlowLayoutPanel.Size = new System.Drawing.Size(285, 20);
            this.FlowLayoutPanel.TabIndex = 1;
            // 
            // RangeDate
            // 
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.ClientProcess = null;
            this.RangeDate.DisplayStyle = TORMETO.Controls.DateDisplayStyle.Month;
            this.RangeDate.Holidays = null;
            this.RangeDate.Location = new System.Drawing.Point(113, 0);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.RangeDate.MaxLabelLength = 0;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "日付範囲(&D)";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(172, 20);
            this.RangeDate.TabIndex = 1;
            this.RangeDate.LeaveFrom += new System.EventHandler(this.RangeDate_LeaveFrom);
            this.RangeDate.LeaveTo += new System.EventHandler(this.RangeDate_LeaveTo);
            this.RangeDate.FixInputDateFrom += new System.EventHandler<TORMETO.Controls.FixDateEventArgs>(this.RangeDate_FixInputDateFrom);
            this.RangeDate.FixInputDateTo += new System.EventHandler<TORMETO.Controls.FixDateEventArgs>(this.RangeDate_FixInputDateTo);
            this.RangeDate.DateChangedFrom += new System.EventHandler(this.RangeDate_DateChangedFrom);
            this.RangeDate.DateChangedTo += new System.EventHandler(this.RangeDate_DateChangedTo);
            this.RangeDate.Leave += new System.EventHandler(this.RangeDate_Leave);
            // 
            // Line
            // 
            this.Line.Dock = System.Windows.Forms.DockStyle.Top;
            this.Line.ForeColor = System.Drawing.Color.Blue;
            this.Line.Location = new System.Drawing.Point(0, 0);
            this.Line.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Line.Name = "Line";
            this.Line.Size = new System.Drawing.Size(325, 20);
            this.Line.TabIndex = 0;
            this.Line.Text = "集計期間(&D)";
            this.Line.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AccMonthlyPeriod
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Line);
            this.Controls.Add(this.FlowLayoutPanel);
            this.Name = "AccMonthlyPeriod";
            this.Size = new System.Drawing.Size(325, 49);
            this.FlowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TORMETO.Controls.TormetoLabeledComboBox ComboBox;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanel;
        private TORMETO.Controls.TormetoLabeledLine Line;
        private TORMETO.Controls.TormetoRangeDate RangeDate;

    }
}
